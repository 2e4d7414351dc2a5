namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    #region namespaces

    using System.ComponentModel;
    using System.Windows;
    using Intel.Wireless.ComputeContinuum.Dashboard.Common;
    using MiniDashboardLib;

    #endregion

    /// <summary>
    /// This class represents a generic node in a tree.
    /// It is implemented as View independent view model, I tightly binding event with UI
    /// </summary>
    public abstract class Node
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="nodeViewModel">The node view model.</param>
        public Node(NodeViewModel nodeViewModel)
        {
            // The view model is fixed at construction, and drag, drop and state bindings all reach
            // it through DVM.
            this.DVM = nodeViewModel;
        }

        #endregion

        #region property

        /// <summary>
        /// get node type value
        /// </summary>
        public abstract NodeType NodeType { get; }
        /// <summary>
        /// Gets the name of node displayed on UI
        /// </summary>
        public abstract string DisplayName { get; }
        /// <summary>
        /// Gets the view model
        /// </summary>
        public NodeViewModel DVM
        {
            // Set only by the constructor, so a node keeps one view model for its lifetime.
            get;
            private set;
        }

        #endregion
    }
}
