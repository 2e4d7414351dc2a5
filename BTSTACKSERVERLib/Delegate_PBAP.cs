namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Handlers for _IBTPBAPApiEvents, one per event; each gets the arguments its sink helper passes on.
    /// </summary>
    public delegate void _IBTPBAPApiEvents_StateChangeEventHandler(object first, object second, object third, int state, int result);

    public delegate void _IBTPBAPApiEvents_PBAPReadPhonebookCompleteEventHandler(int result, string phonebook, string data, int count);

    public delegate void _IBTPBAPApiEvents_PhonebookStatusChangeEventHandler(int phonebook, int status, int count);
}
