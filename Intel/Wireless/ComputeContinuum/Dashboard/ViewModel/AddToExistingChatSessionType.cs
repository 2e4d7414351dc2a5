using Intel.Wireless.ComputeContinuum.Dashboard.Common;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    // Use when adding more nodes to an existing chat session
    public class AddToExistingChatSessionType
    {
        /// <summary>
        /// The node being invited into the chat session.
        /// </summary>
        public NodeViewModel InviteeDVM { get; set; }
        /// <summary>
        /// The chat view model of the session that the node is being added to.
        /// </summary>
        public ChatViewModel InvitorChatViewModel { get; set; }
    }
}
