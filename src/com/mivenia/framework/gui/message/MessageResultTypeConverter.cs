/*
 * Turns strings and DialogResult values into MessageResult values, and MessageResult values into
 * their names. A string is first looked up in a fixed table of answer ids and otherwise must be a
 * MessageResult name. A DialogResult keeps OK, Yes and No and folds every other value into Cancel.
 * All other cases go to the TypeConverter base.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace com.mivenia.framework.gui.message
{
	/// <summary>
	/// Converts a <see cref="MessageResult"/> from its name, from the answer resource ids of the
	/// settings dialog and from the <see cref="DialogResult"/> of a message box, and to its name.
	/// </summary>
	public class MessageResultTypeConverter : TypeConverter
	{
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				return ConvertFromStringInternal((string)value);
			}
			if (value is DialogResult)
			{
				switch ((DialogResult)value)
				{
					case DialogResult.OK:
						return MessageResult.OK;
					case DialogResult.Yes:
						return MessageResult.Yes;
					case DialogResult.No:
						return MessageResult.No;
				}
				// Every other DialogResult, such as Cancel, Abort, Retry, Ignore or None, gives
				// Cancel.
				return MessageResult.Cancel;
			}

			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is MessageResult && destinationType == typeof(string))
			{
				return value.ToString();
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		private static MessageResult ConvertFromStringInternal(string value)
		{
			switch (value)
			{
				case "string_yes":
				// A yes-to-all answer has no result of its own and counts as plain Yes.
				case "string_yestoall":
				case "LBL_YES":
					return MessageResult.Yes;
				case "string_no":
				case "LBL_NO":
					return MessageResult.No;
				case "string_dialogeinstellungenreturnvaluetreeview_none":
					return MessageResult.OK;
			}

			// Any other string must be a MessageResult name. Enum.Parse is case-sensitive here and
			// throws ArgumentException for an unknown name.
			return (MessageResult)Enum.Parse(typeof(MessageResult), value);
		}
	}
}
