using System;
using System.Windows.Input;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
	/// <summary>
	/// The one command all what-can-I-do-now links share. Its parameter is the clicked entry (a
	/// WCIDNItemType, WCIDNDeviceType or WCIDNLinkType); the entry's link handler gets it.
	/// </summary>
	public class WCIDNLinkClickedCommand : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public bool CanExecute(object parameter)
		{
			WCIDNLinkType link = GetLink(parameter);
			return link != null && link.LinkEnabled;
		}

		public void Execute(object parameter)
		{
			WCIDNLinkType link = GetLink(parameter);
			if (link != null && link.CommandHandler != null)
			{
				link.CommandHandler(parameter);
			}
		}

		private static WCIDNLinkType GetLink(object parameter)
		{
			if (parameter is WCIDNItemType)
			{
				return ((WCIDNItemType)parameter).Link;
			}
			if (parameter is WCIDNDeviceType)
			{
				return ((WCIDNDeviceType)parameter).DeviceLink;
			}
			return parameter as WCIDNLinkType;
		}
	}
}
