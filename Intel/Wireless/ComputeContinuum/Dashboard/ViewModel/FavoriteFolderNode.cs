namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// A favorite folder (group) in the favorites list. Its view model carries no device; it
    /// takes the drops of devices into the folder.
    /// </summary>
    public class FavoriteFolderNode : Node
    {
        private string _displayName;

        public FavoriteFolderNode(int favoriteFolderID, string displayName)
            : base(new NodeViewModel(null))
        {
            FavoriteFolderID = favoriteFolderID;
            _displayName = displayName;
        }

        public override NodeType NodeType
        {
            get { return NodeType.FavoriteFolder; }
        }

        public override string DisplayName
        {
            get { return _displayName; }
        }

        public int FavoriteFolderID { get; private set; }
    }
}
