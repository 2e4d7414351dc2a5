/*
 * Holds the display state of one what-can-I-do-now link for data binding. Each setter stores its
 * value and raises PropertyChanged with the property's name, even when the value is unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
	/// <summary>
	/// One link of the what-can-I-do-now list. A click runs CommandHandler through the shared
	/// LinkClickedCommand; visibility, enabled state and the device count change while shown.
	/// </summary>
	public class WCIDNLinkType : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private string _linkText = null;
		private string _linkTooltip = null;
		private string _deviceCountText = null;
		private Visibility _linkVisibility = Visibility.Visible;
		/// <summary>
		/// Starts true. The shared command's CanExecute follows this flag, while its Execute does
		/// nothing if CommandHandler is null.
		/// </summary>
		private bool _linkEnabled = true;
		private bool _subPanelExpanded = false;

		public WCIDNLinkType()
		{
		}

		public WCIDNLinkClickedCommand LinkClickedCommand { get; set; }

		/// <summary>
		/// Receives the clicked entry, which may be a WCIDNItemType or WCIDNDeviceType holding this
		/// link rather than the link itself.
		/// </summary>
		public Action<object> CommandHandler { get; set; }

		public string LinkText
		{
			get { return _linkText; }
			set { _linkText = value; NotifyPropertyChanged("LinkText"); }
		}

		public string LinkTooltip
		{
			get { return _linkTooltip; }
			set { _linkTooltip = value; NotifyPropertyChanged("LinkTooltip"); }
		}

		public string DeviceCountText
		{
			get { return _deviceCountText; }
			set { _deviceCountText = value; NotifyPropertyChanged("DeviceCountText"); }
		}

		public Visibility LinkVisibility
		{
			get { return _linkVisibility; }
			set { _linkVisibility = value; NotifyPropertyChanged("LinkVisibility"); }
		}

		public bool LinkEnabled
		{
			get { return _linkEnabled; }
			set { _linkEnabled = value; NotifyPropertyChanged("LinkEnabled"); }
		}

		public bool SubPanelExpanded
		{
			get { return _subPanelExpanded; }
			set { _subPanelExpanded = value; NotifyPropertyChanged("SubPanelExpanded"); }
		}

		/// <summary>
		/// The name passed must match the property's name exactly, since bindings match on that
		/// string.
		/// </summary>
		private void NotifyPropertyChanged(String info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
	}
}
