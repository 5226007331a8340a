/*
 * Event argument classes that carry what a page, alert or dialog request needs: a presenter, a
 * title and message, or button labels paired with actions. Each class has a parameterless
 * constructor and settable properties, so its fields can be filled in after construction as well
 * as through the convenience constructors.
 */
using System;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Live.Client.XamarinForms.UI
{
	/// <summary>
	/// EventHandler argument class that contains the presenter the element is related to.
	/// </summary>
	public class ShowPageRequestedEventArgs : EventArgs
	{
        public ShowPageRequestedEventArgs(){}

        public ShowPageRequestedEventArgs(object presenter)
		{
			Presenter = presenter;
		}

		public object Presenter { get; set; }
	}

	/// <summary>
	/// EventHandler argument class that contains alert message parts: the message itself and its title.
	/// </summary>
	public class ShowAlertMessageEventArgs : EventArgs
	{
        public ShowAlertMessageEventArgs(){}

        /// <summary>
        /// Arguments come title first, then message; Presenter stays null with this overload.
        /// </summary>
        public ShowAlertMessageEventArgs(string title, string message)
		{
			Message = message;
			Title = title;
		}

		/// <summary>
		/// Same as the two-argument form but also records the related presenter.
		/// </summary>
		public ShowAlertMessageEventArgs(string title, string message, object presenter)
		{
			Presenter = presenter;
			Message = message;
			Title = title;
		}

		public object Presenter { get; set; }
		public string Message { get; set; }
		public string Title { get; set; }
	}

	/// <summary>
	/// EventHandler argument class that contains yes/no message parts: the message itself and its title.
	/// </summary>
	public class ShowYesNoMessageEventArgs : EventArgs
	{
        public ShowYesNoMessageEventArgs(){}

        public ShowYesNoMessageEventArgs(string title, string message)
		{
			Message = message;
			Title = title;
		}

		public string Message { get; set; }
		public string Title { get; set; }
		/// <summary>
		/// Neither constructor sets Result, so it starts as false until assigned.
		/// </summary>
		public bool Result { get; set; }
	}

	public class ShowYesNoCancelDialogEventArgs : EventArgs
	{
        public ShowYesNoCancelDialogEventArgs(){}

        /// <summary>
        /// No title exists for this dialog; each button is given as a label plus an action, and the
        /// constructor stores any of them, null included, without checks.
        /// </summary>
        public ShowYesNoCancelDialogEventArgs(string message, Action yesAction, string yesText, Action noAction, string noText, Action cancelAction, string cancelText)
        {
            Message = message;
            YesAction = yesAction;
            YesText = yesText;
            NoAction = noAction;
            NoText = noText;
            CancelAction = cancelAction;
            CancelText = cancelText;
        }

	    public string Message { get; set; }

        public Action YesAction { get; set; }
        public string YesText { get; set; }
        
        public Action NoAction { get; set; }
        public string NoText { get; set; }

        public Action CancelAction { get; set; }
        public string CancelText { get; set; }
	}

	public class ShowOkDialogEventArgs : EventArgs
	{
        public ShowOkDialogEventArgs(){}

        /// <summary>
        /// The single OK button pairs okText with action; like the yes/no/cancel form, there is no
        /// title.
        /// </summary>
        public ShowOkDialogEventArgs(string message, Action action, string okText)
        {
            Message = message;
            Action = action;
            OkText = okText;
        }

        public string Message { get; set; }

        public Action Action { get; set; }

        public string OkText { get; set; }
    }
}
