// Stand-in for the Android framework (Android.Text): input types and the text-change events of TextView.
using System;
using System.Collections.Generic;

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		ClassText = 1,
		ClassNumber = 2,
		NumberFlagDecimal = 8192,
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (IEnumerable<char> text, int start, int before, int after)
		{
			Text = text;
			Start = start;
			BeforeCount = before;
			AfterCount = after;
		}

		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}

	public class AfterTextChangedEventArgs : EventArgs
	{
		public AfterTextChangedEventArgs (string editable)
		{
			Editable = editable;
		}

		/// <summary>
		/// A plain string here, where Android's Editable is an IEditable.
		/// </summary>
		public string Editable { get; }
	}
}
