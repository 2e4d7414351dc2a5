/*
 * A Nearby-list folder that stands for one device category while devices are grouped by type; it
 * has no device of its own.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    #region namespaces

    using Intel.Wireless.ComputeContinuum.Dashboard.Model;

    #endregion

    /// <summary>
    /// A folder grouping the nearby devices of one category.
    /// </summary>
    public class CategoryFolderNode : Node
    {
        /// <summary>
        /// The base view model has no device, so DVM's device states read false or empty.
        /// </summary>
        public CategoryFolderNode(DeviceCategory categoryFolderType)
            : base(new NodeViewModel(null))
        {
            CategoryFolderType = categoryFolderType;
        }

        public override NodeType NodeType
        {
            get { return NodeType.CategoryFolder; }
        }

        /// <summary>
        /// The enum member's name as written in code.
        /// </summary>
        public override string DisplayName
        {
            get { return CategoryFolderType.ToString(); }
        }

        public DeviceCategory CategoryFolderType { get; private set; }
    }
}
