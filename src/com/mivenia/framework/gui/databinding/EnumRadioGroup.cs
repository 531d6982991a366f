/*
 * A group box that renders each localized enum name as a radio button, stacked vertically, and
 * enlarges itself to fit them. The first value written to SelectedEnumWrapperValue builds the
 * buttons and captures the first data binding; later values just check the matching button. The
 * current choice is kept in _myValue rather than Text, because Text is the group caption. When the
 * user checks a button, its handler records the choice and, for OnPropertyChanged bindings, pushes
 * it to the source and reads it back; _showingValue suppresses that push whenever the control
 * checks a button itself.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using com.mivenia.framework.gui.databinding.interfaces;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.common;
using System.Drawing;

namespace com.mivenia.framework.gui.databinding
{
	/// <summary>
	/// Renders an enum as a radiobutton group
	/// </summary>
	public class EnumRadioGroup : GroupBox
	{
		protected static readonly bool IsRunningInDesigner = Application.ExecutablePath.ToLower().IndexOf(Resources.BindingInterfacesResources.IsRunningInDesignerMode) >= 0;

		const int _vDist = 2; //vertical and
		const int _hDist = 10; //horizontal distance between child controls

		bool _isInitialized = false;
		Type _enumType;
		Type _enumWrapperType;
		/// <summary>
		/// Kept in creation order, which is the order SelectedIndex counts in.
		/// </summary>
		List<RadioButton> _lstRadioButtons = new List<RadioButton>();

		Binding _dataBinding = null;
		/// <summary>
		/// The next button is placed below this one; clearItems resets it so a rebuild starts again
		/// at the top.
		/// </summary>
		RadioButton _btnLastAdded = null;
		/// <summary>
		/// Holds an enum name after a bound value arrives, but a display name after a user click;
		/// the getter handles both because the wrapper's Text setter converts display names.
		/// </summary>
		String _myValue = Resources.BindingInterfacesResources.DefaultInternalValue;
		// set while the group shows a value it did not choose (Mono writes it back as a change otherwise)
		bool _showingValue = false;
		private void addItems(object o)
		{
			clearItems();
			IEnumWrapper w = (IEnumWrapper)Activator.CreateInstance(o.GetType());

			_enumType = w.EnumType;
			_enumWrapperType = w.GetType();

			foreach (String sEnum in w.DisplayNames)
			{
				this.Controls.Add(addItem(sEnum));
			}
			_isInitialized = true;
		}

		private RadioButton addItem(String displayName)
		{
			RadioButton newRadioButton = new RadioButton();
			newRadioButton.AutoSize = true;
			newRadioButton.Checked = false;
			newRadioButton.Text = displayName;
			newRadioButton.Parent = this;
			newRadioButton.CheckedChanged += new EventHandler(newRadioButton_CheckedChanged);

			// For example, the first button goes to y=20 and, if it is 17 high, the next goes to
			// 20+17+2=39.
			Point newLoc = new Point(16, 0);
			if (_btnLastAdded == null )
				newLoc.Y = 20;
			else
				newLoc.Y = _btnLastAdded.Location.Y + _btnLastAdded.Height + _vDist;
			newRadioButton.Location = newLoc;
			RadioButtons.Add(newRadioButton);
			
			//Update the group size properly
			_btnLastAdded = newRadioButton;
			// For example, a group 30 high with a first button at top 20, height 17 needs 39, so
			// it grows by 19 to 49.
			if (this.Height < _btnLastAdded.Top + _btnLastAdded.Height + _vDist)
				this.Height += _btnLastAdded.Height + _vDist;

			// Width is at least the widest button plus 10 pixels on each side.
			if (this.Width < _btnLastAdded.Width + 2*_hDist)
				this.Width = _btnLastAdded.Width + 2*_hDist;

			return newRadioButton;
		}

		void newRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton newRadioButton = (RadioButton)sender;
			// Unchecking a sibling also raises this event, so only the newly checked button
			// updates the value.
			if (newRadioButton.Checked == true)
			{
				_myValue = newRadioButton.Text;
				//Force update for auto-update bindings
				if (!_showingValue && _dataBinding != null && _dataBinding.ControlUpdateMode == ControlUpdateMode.OnPropertyChanged)
				{
					// WriteValue reads the getter into the source; ReadValue then comes back
					// through the setter, which raises _showingValue and so does not write again.
					_dataBinding.WriteValue();
					_dataBinding.ReadValue();
				}
			}
		}

		private void clearItems()
		{
			foreach (RadioButton cb in RadioButtons)
			{
				this.Controls.Remove(cb);
				cb.Dispose();
			}
			_btnLastAdded = null;
			RadioButtons.Clear();
		}

		private void setChecked(IEnumWrapper wrapper)
		{
			// The wrapper holds an enum name, converted here to the display name the button texts
			// use.
			String s = wrapper.EnumString2DisplayName(wrapper.Text);
			foreach (RadioButton cb in RadioButtons)
			{
				if (cb.Text == s)
				{
					cb.Checked = true;
				}
				else
				{
					cb.Checked = false;
				}
			}
		}

		/// <summary>
		/// Sets the tag individually for all tags
		/// </summary>
		public ControlInfo Tags
		{
			set
			{
				this.Tag = value;
				// Only buttons existing now get the tag; buttons rebuilt later do not.
				foreach (RadioButton rb in _lstRadioButtons)
				{
					rb.Tag = value;
				}
			}
		}

		public List<RadioButton> RadioButtons
		{
			get
			{
				return _lstRadioButtons;
			}
		}

		/// <summary>
		/// Returns / Sets the selected item by index
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				// Returns the position of the first checked button, or RadioButtons.Count if none
				// is checked, e.g. 3 for three unchecked buttons.
				int retVal = 0;
				foreach (RadioButton rb in RadioButtons)
				{
					if (rb.Checked == true)
						break;
					retVal++;
				}
				return retVal;
			}
			set
			{
				if (_isInitialized)
				{
					Assert.AssertInsideRange(value, Resources.BindingInterfacesResources.SelectedIndex, 0, RadioButtons.Count);
					int i = 0;
					foreach (RadioButton rb in RadioButtons)
					{
						// Only the target is checked; WinForms radio buttons uncheck their
						// siblings in the same container.
						if (i == value)
						{
							rb.Checked = true;
							break;
						}
						i++;
					}
				}
			}
		}

		/// <summary>
		/// Loads display names using the currently set language
		/// </summary>
		public void ChangeLanguage()
		{
			if (_isInitialized && !IsRunningInDesigner) //Issue242
			{
			int restoreIndex = this.SelectedIndex;
			this.clearItems();
			IEnumWrapper wrapper = (IEnumWrapper)Activator.CreateInstance(_enumWrapperType);
				wrapper.ChangeLanguage();
				foreach (String sEnum in wrapper.DisplayNames)
				{
					this.addItem(sEnum);
				}
			// The restored index is not a new user choice, so it must not be written to the
			// source.
			_showingValue = true;
			this.SelectedIndex = restoreIndex;
			_showingValue = false;
		}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Bindable(true)]
		public object SelectedEnumWrapperValue
		{
			get
			{
				if (IsRunningInDesigner)
				{
					// In the designer the caption is returned, as no wrapper type is known.
					return this.Text;
				}
				IEnumWrapper w = (IEnumWrapper)Activator.CreateInstance(_enumWrapperType);
				w.Text = _myValue;
				w.EnumValue = Enum.Parse(_enumType, w.Text);
				return w;
			}
			set
			{
				if (value == null || value is System.DBNull)
					return;
				if (!_isInitialized)
				{
					addItems(value);
					// Captured once so the checked-change handler can push user choices through
					// it.
					_dataBinding = this.DataBindings[0];
				}
				//We use our one internal storage as Text usually returns
				//the display string which we don't want.
				IEnumWrapper w = (IEnumWrapper)Activator.CreateInstance(_enumWrapperType);
				_myValue = value.ToString();
				w.Text = _myValue;
				// Checking buttons raises CheckedChanged; the flag keeps the value just received
				// from being written back.
				_showingValue = true;
				setChecked(w);
				_showingValue = false;
			}
		}
	}
}
