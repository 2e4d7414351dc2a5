/*
 * Code-behind for a chat window whose DataContext is a ChatViewModel. Pressing Return copies the
 * input box into the view model and runs its SendCommand, while the emoticon buttons append text
 * tokens to the input box. History lines are rebuilt into text runs and emoticon pictures whenever
 * their bound entry changes. The window tracks dragging to drop its anchored state, resizes
 * through a grip that holds mouse capture, and builds tab previews for a carousel. A connecting
 * adorner is added once the window loads and cleaned up when it closes, and popups add or remove
 * participants through App.ServiceController.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using CarouselView;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Interaction logic for ChatView.xaml
    /// </summary>
    public partial class ChatView : Window, ICarouselWindow
    {
        #region Attributes.
        /// <summary>
        /// Created in OnWindowLoaded, so it stays null if the window closes before loading;
        /// OnClosing checks for that.
        /// </summary>
        ConnectingAdorner mConnectingAdorner;
        /// <summary>
        /// True only between a left-button down on the window and the matching button up, so
        /// LocationChanged can tell a user drag from other moves.
        /// </summary>
        bool mDragging = false;
        #endregion
	    
        #region Constructor
        public ChatView()
        {
            InitializeComponent();

            // Starts anchored; ChatView_LocationChanged clears this once the user drags the
            // window, and nothing in this class sets it back to true.
            IsAnchored = true;

            MouseRightButtonDown += new MouseButtonEventHandler(ChatView_MouseRightButtonDown);
            LocationChanged += new EventHandler(ChatView_LocationChanged);
            Loaded += new RoutedEventHandler(ChatView_Loaded);
            mChatInputBox.IsEnabledChanged += new DependencyPropertyChangedEventHandler(mChatInputBox_IsEnabledChanged);

            // Each button shows the picture for the same category its click handler inserts as
            // text.
            BTNHappy.Content = App.Emoticons.GetEmoticonImage(EmoticonCategory.SmileyFace);
            BTNSad.Content = App.Emoticons.GetEmoticonImage(EmoticonCategory.FrownyFace);
            BTNTongue.Content = App.Emoticons.GetEmoticonImage(EmoticonCategory.TongueFace);
            BTNWink.Content = App.Emoticons.GetEmoticonImage(EmoticonCategory.WinkyFace);
            BTNBigSmile.Content = App.Emoticons.GetEmoticonImage(EmoticonCategory.LaughingFace);
            BTNSurprised.Content = App.Emoticons.GetEmoticonImage(EmoticonCategory.SurpisedFace);
        }
        #endregion

		#region Methods

        private void ResizeGripDragDelta(object sender, 
            System.Windows.Controls.Primitives.DragDeltaEventArgs eventArgs)
        {
            // The new size is the current size plus the drag delta. If either dimension falls
            // outside its Min/Max range, the whole step is dropped. For example, Width 300,
            // MaxWidth 320 and a delta of +30 gives 330, so neither width nor height changes.
            double newWidth = Width + eventArgs.HorizontalChange;
            double newHeight = Height + eventArgs.VerticalChange;

            // Respect the limits.
            if ((newWidth < MinWidth) 
             || (newHeight < MinHeight) 
             || (newWidth > MaxWidth) 
             || (newHeight > MaxHeight))
            {
                return;
            }
            else
            {
                Width = newWidth;
                Height = newHeight;
            }
        }
    
        private void ResizeGripMouseDown(object sender, MouseButtonEventArgs eventArgs)
        {
            // Begin resize on LMB DOWN.
            if (eventArgs.LeftButton == MouseButtonState.Pressed 
                && (eventArgs.RightButton == MouseButtonState.Released) 
                && (eventArgs.MiddleButton == MouseButtonState.Released))
            {
                // Capture the Mouse.                 
                Mouse.Capture(ResizeGrip);
            }
        }
    
        private void ResizeGripMouseUp(object sender, MouseButtonEventArgs eventArgs)
        {
            // Releases the capture only if the grip holds it, so capture held by another element
            // is left alone.
            if (Mouse.Captured == ResizeGrip)
            {
                // Release the Mouse.
                Mouse.Capture(null);
            }
        }

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
            if (null != mConnectingAdorner)
			{
				// Lets the adorner undo whatever it set up before the window goes away.
				mConnectingAdorner.Cleanup();
			}
		}

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

		/// <summary>
		/// Closing is delegated to the view model. A DataContext that is not a ChatViewModel makes
		/// the cast throw InvalidCastException.
		/// </summary>
		void CloseCommandHandler(object sender, ExecutedRoutedEventArgs e)
		{
			((ChatViewModel)DataContext).CloseCommand.Execute(null);
		}

		public UIElement SelectedTabContent
		{
			get
			{
				// Builds a new visual tree on every get. The copies of the title block and history
				// list reuse the originals' styles and data contexts, so the tab preview shows the
				// same bound data. The list is limited to 25–50 high and 200 wide, and the Viewbox
				// scales the result uniformly.
				Viewbox view = new Viewbox();
				view.Stretch = Stretch.Uniform;
                view.Margin = new Thickness(2.0);

				StackPanel top = new StackPanel();
                StackPanel mid = new StackPanel();
                mid.Margin = new Thickness(4.0);

				// clone TitleBlockControl for tab
				Control tb = new Control();
				tb.Style = this.TitleBlockControl.Style;
				tb.DataContext = this.TitleBlockControl.DataContext;
				mid.Children.Add(tb);
                
                // The 'Chat Window'
                ListView lw = new ListView();

                lw.Style = this.mChatHistory.Style;
                lw.DataContext = this.mChatHistory.DataContext;
                lw.MinHeight = 25;
                lw.MaxHeight = 50;
                lw.MaxWidth = 200;

                mid.Children.Add(lw);

                // FindResource throws if the key is missing, and `as` yields null if the resource
                // is not a Brush.
                Brush b = this.FindResource("BackgroundBrush") as Brush;

                top.Background = b;
                top.Children.Add(mid);                 
                
                view.Child = top;

				return view;
			}
		}

		public UIElement UnselectedTabContent
		{
			get
			{
				// The unselected tab shows only a copy of the title block, on a different
				// background brush.
				Viewbox view = new Viewbox();
				view.Stretch = Stretch.Uniform;
				view.Margin = new Thickness(5, 5, 10, 5);

				// clone Control for tab
				Control tb = new Control();
				tb.Style = this.TitleBlockControl.Style;
				tb.DataContext = this.TitleBlockControl.DataContext;

				view.Child = tb;

                Brush b = this.FindResource("BackgroundFillBrush") as Brush;
                tb.Background = b;


				return view;
			}
		}

        void OnActivated(object sender, EventArgs e)
        {
			// Activating the window ends the flashing started on the home view model.
			App.HomeViewModel.StopFlash();
        }

        void OnDeactivated(object sender, EventArgs e)
        {
        }

		void ChatView_LocationChanged(object sender, EventArgs e)
		{
            // if moved while dragging, no longer anchored, so mouse does not move window again
           
            if (mDragging && IsAnchored)
			{
				IsAnchored = false;
			}

		}

        void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove does not return until the left button is released, so mDragging is set
            // first and location changes raised during the drag see it as true.
            mDragging = true;

            DragMove();
        }

        void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            mDragging = false;
        }

        void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            const int TAB_HEIGHT = 40;

            // Only double clicks in the top 40 pixels of the title block toggle the size. If
            // Height exceeds MinHeight, for example 400 against 150, the window shrinks to
            // MinHeight × MinWidth; a second double click at height 150 expands it to MaxHeight.
            // In both cases the width becomes MinWidth, and the window is then re-centred on its
            // owner.
            if (e.GetPosition(TitleBlockControl).Y <= TAB_HEIGHT)
            {
                // Toggle from Max to Min.
                if (Height > MinHeight || Width > MaxWidth)
                {
                    Height = MinHeight;
                    Width = MinWidth;
                }
                //Toggle from Min to Max.
                else
                {
                    Height = MaxHeight;
                    Width = MinWidth;
                }
                CarouselView.CarouselCommands.CenterOnOwner(this);
            }
        }

		void OnKeyUp(object sender, KeyEventArgs e)
        {
			if (e.Key == Key.Return)
			{
				// Return is ignored when DataContext is not a ChatViewModel. The input text is
				// copied into ChatInput before SendCommand runs, because the command reads the
				// view model, not the box.
				ChatViewModel viewModel = DataContext as ChatViewModel;

                if (null != viewModel)
				{
					viewModel.ChatInput = mChatInputBox.Text;

                    viewModel.SendCommand.Execute(null);
				}
            }
        }

        /// <summary>
        /// A history line's message: the words EmoticonDB knows show as their pictures, the rest
        /// as text. A line taken out of the list gets a context that is no ChatLineEntry.
        /// </summary>
        void OnMessageDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Span message = (Span)sender;
            ChatLineEntry line = e.NewValue as ChatLineEntry;
            // Clearing first keeps a recycled Span from showing the previous entry's inlines.
            message.Inlines.Clear();
            if (line == null)
            {
                return;
            }
            // The capturing group "( )" keeps each space as its own item. "hi :-) you" splits into
            // "hi", " ", ":-)", " ", "you", and only the items that return an image become
            // pictures.
            foreach (string word in Regex.Split(line.Message, "( )"))
            {
                Image picture = App.Emoticons.GetEmoticonImage(App.Emoticons.FindEmoticon(word));
                message.Inlines.Add(picture != null ? (Inline)new InlineUIContainer(picture) : new Run(word));
            }
        }

        void OnSelectedChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView lv = sender as ListView;

           if (null != lv)
               lv.ScrollIntoView(lv.SelectedItem);
        }

        void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // set up connecting animation UI
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(EntireWindow);
			// The adorner is given the whole window, the area below the title bar, this window,
			// the Chat service type and the view model's RemoteDVM. It is added to EntireWindow's
			// adorner layer.
			mConnectingAdorner = new ConnectingAdorner(this.EntireWindow, this.EntireWindowExcludingTitleBar, this, MiniDashboardLib.Enum_ServiceType.Chat, ((ChatViewModel)this.DataContext).RemoteDVM);
            layer.Add(mConnectingAdorner);

            // Give keyboard focus to the inputbox.
            mChatInputBox.Focus();
        }

        private void OnTearOffClicked(object sender, RoutedEventArgs e)
        {
			// Collapsing hides the window without closing it, so OnClosing and the adorner cleanup
			// do not run.
			this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Remember the initial size of the window for restoring it later.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChatView_Loaded(object sender, RoutedEventArgs e)
        {
            RestoreWidth = Width;
            RestoreHeight = Height;
        }
    
        #region attributes
        public Double RestoreHeight
        {
            get;
            set;
        }
    
        public Double RestoreWidth
        {
            get;
            set;
        }
    
        #endregion attributes
        #endregion methods

        private void ChatView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right click anywhere re-centres the window on its owner.
            CarouselCommands.CenterOnOwner(this);
        }

        private void mChatInputBox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Whenever the box becomes enabled, focus moves to it so typing can start at once.
            if (mChatInputBox.IsEnabled) mChatInputBox.Focus();
        }

        private void OnHappyClicked(object sender, RoutedEventArgs e)
        {
            AddEmoticonTextToSendBox(EmoticonCategory.SmileyFace);
        }

        private void OnSadClicked(object sender, RoutedEventArgs e)
        {
            AddEmoticonTextToSendBox(EmoticonCategory.FrownyFace);
        }

        private void OnTongueClicked(object sender, RoutedEventArgs e)
        {
            AddEmoticonTextToSendBox(EmoticonCategory.TongueFace);
        }

        private void OnWinkClicked(object sender, RoutedEventArgs e)
        {
            AddEmoticonTextToSendBox(EmoticonCategory.WinkyFace);
        }

        private void OnBigSmileClicked(object sender, RoutedEventArgs e)
        {
            AddEmoticonTextToSendBox(EmoticonCategory.LaughingFace);
        }

        private void OnSurprisedClicked(object sender, RoutedEventArgs e)
        {
            AddEmoticonTextToSendBox(EmoticonCategory.SurpisedFace);
        }

        public bool IsAnchored { get; set; }

        /// <summary>
        /// Maps a category to its text token. AngryFace has a token but no button here, and any
        /// unmapped category yields "", so only a space is appended.
        /// </summary>
        private String GetEmoticonText(EmoticonCategory emoticon)
        {
            switch (emoticon)
            {
                case EmoticonCategory.SmileyFace:
                    return ":-)";
                case EmoticonCategory.FrownyFace:
                    return ":-(";
                case EmoticonCategory.WinkyFace:
                    return ";-)";
                case EmoticonCategory.LaughingFace:
                    return ":-D";
                case EmoticonCategory.TongueFace:
                    return ":-P";
                case EmoticonCategory.SurpisedFace:
                    return ":-o";
                case EmoticonCategory.AngryFace:
                    return ":-@";
                default:
                    return "";
            }
        }

        // Adds Emoticon to the send box given the emoticon category.
        private void AddEmoticonTextToSendBox(EmoticonCategory inEmoticonCat)
        {
            // Clicks are ignored while the box is disabled. The leading space keeps the token a
            // separate space-delimited word, which matches how OnMessageDataContextChanged splits
            // messages.
            if (mChatInputBox.IsEnabled)
            {
                String emoticon = GetEmoticonText(inEmoticonCat);
                mChatInputBox.AppendText(" " + emoticon);
                // Move cursor to end.
                mChatInputBox.Select(mChatInputBox.Text.Length,0);
                mChatInputBox.Focus();
            }
        }

        private void SendClicked(object sender, RoutedEventArgs e)
        {
            // The click handler only returns focus to the input box.
            mChatInputBox.Focus();
        }

        private void Button_ClickOnAddUser(object sender, RoutedEventArgs e)
        {
		    // The popup's list selection drives OnAddChatParticipantSelected, which closes it
		    // again.
		    this.AddParticipantPopup.IsOpen = true;
        }

        private void Button_ClickOnRemoveUser(object sender, RoutedEventArgs e)
        {
            this.RemoveParticipantPopup.IsOpen = true;
        }

        private void OnAddChatParticipantSelected(object sender, SelectionChangedEventArgs e)
        {
            // get the Node.
            Node node = (sender as ListBox).SelectedItem as Node;

            if (null != node)
            {
                // Add new user to this chat session, reuse the current chat session.
                AddToExistingChatSessionType msg = new AddToExistingChatSessionType();
                // The invitee is attached to this window's existing session before the chat
                // connection to that node is opened.
                msg.InviteeDVM = node.DVM;
                msg.InvitorChatViewModel = (ChatViewModel)DataContext;
                App.ServiceController.AddToExistingChatSession(msg);

                App.ServiceController.Connect(node.DVM, MiniDashboardLib.Enum_ServiceType.Chat);
                ((e.OriginalSource) as ListBox).UnselectAll();
            }

            AddParticipantPopup.IsOpen = false;
        }

        private void OnRemoveChatParticipantSelected(object sender, SelectionChangedEventArgs e)
        {
            // get the Node.
            Node node = (sender as ListBox).SelectedItem as Node;
            if (null != node)
            {
                // Ends the chat service connection to the chosen node and then clears the
                // selection, mirroring the add handler.
                App.ServiceController.Disconnect(node.DVM, MiniDashboardLib.Enum_ServiceType.Chat);
                ((e.OriginalSource as ListBox)).UnselectAll();
            }
            RemoveParticipantPopup.IsOpen = false;
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Help handling is shared with other dashboard windows through DashboardHelp.
            Common.DashboardHelp.Help_Executed(sender, e);
        }

        private void Help_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            Common.DashboardHelp.Help_CanExecute(sender, e);
        }
    }
}
