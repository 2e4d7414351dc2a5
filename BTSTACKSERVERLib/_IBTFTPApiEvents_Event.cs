/*
 * Describes, for COM interop, the add and remove pairs through which managed code hooks the ten
 * FTP events. ComEventInterface ties it to the _IBTFTPApiEvents source interface and to
 * _IBTFTPApiEvents_EventProvider, whose methods implement each pair by advising a sink helper on
 * the server's connection point.
 */
using System;
using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// The provider type named second must implement this interface, and
    /// _IBTFTPApiEvents_EventProvider does, so event subscriptions on the COM object land in its
    /// add and remove methods.
    /// </summary>
    [ComEventInterface(typeof(_IBTFTPApiEvents), typeof(_IBTFTPApiEvents_EventProvider))]
    [Guid("AFE45C35-2582-49F5-8D0F-277BB9B7708F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FRestricted)]
    public interface _IBTFTPApiEvents_Event
    {
        /// <summary>
        /// Each add and remove pair shares the DispId of the event it subscribes to, 1 here for
        /// OnOpen, counting up to 10 for OnCreate.
        /// </summary>
        [DispId(1)]
        void add_OnOpen(_IBTFTPApiEvents_OnOpenEventHandler value);

        [DispId(1)]
        void remove_OnOpen(_IBTFTPApiEvents_OnOpenEventHandler value);

        [DispId(2)]
        void add_OnClose(_IBTFTPApiEvents_OnCloseEventHandler value);

        [DispId(2)]
        void remove_OnClose(_IBTFTPApiEvents_OnCloseEventHandler value);

        [DispId(3)]
        void add_OnPut(_IBTFTPApiEvents_OnPutEventHandler value);

        [DispId(3)]
        void remove_OnPut(_IBTFTPApiEvents_OnPutEventHandler value);

        [DispId(4)]
        void add_OnGet(_IBTFTPApiEvents_OnGetEventHandler value);

        [DispId(4)]
        void remove_OnGet(_IBTFTPApiEvents_OnGetEventHandler value);

        [DispId(5)]
        void add_OnDelete(_IBTFTPApiEvents_OnDeleteEventHandler value);

        [DispId(5)]
        void remove_OnDelete(_IBTFTPApiEvents_OnDeleteEventHandler value);

        [DispId(6)]
        void add_OnAbort(_IBTFTPApiEvents_OnAbortEventHandler value);

        [DispId(6)]
        void remove_OnAbort(_IBTFTPApiEvents_OnAbortEventHandler value);

        /// <summary>
        /// OnProgress uses DispId 7; its handler gets the transfer type, file name, bytes done and
        /// file size.
        /// </summary>
        [DispId(7)]
        void add_OnProgress(_IBTFTPApiEvents_OnProgressEventHandler value);

        [DispId(7)]
        void remove_OnProgress(_IBTFTPApiEvents_OnProgressEventHandler value);

        [DispId(8)]
        void add_OnFolderListing(_IBTFTPApiEvents_OnFolderListingEventHandler value);

        [DispId(8)]
        void remove_OnFolderListing(_IBTFTPApiEvents_OnFolderListingEventHandler value);

        [DispId(9)]
        void add_OnChangeFolder(_IBTFTPApiEvents_OnChangeFolderEventHandler value);

        [DispId(9)]
        void remove_OnChangeFolder(_IBTFTPApiEvents_OnChangeFolderEventHandler value);

        [DispId(10)]
        void add_OnCreate(_IBTFTPApiEvents_OnCreateEventHandler value);

        [DispId(10)]
        void remove_OnCreate(_IBTFTPApiEvents_OnCreateEventHandler value);


    }
}
