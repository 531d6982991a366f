/*
 * A drop-down list that shows the localized names of an enum and binds through
 * SelectedEnumWrapperValue. The first value assigned fixes the wrapper and enum types and fills
 * the items; every later conversion creates a fresh wrapper of that type to translate between
 * display names and enum names. ChangeLanguage refills the items in the current language, and in
 * the designer a placeholder enum is used instead.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using com.mivenia.framework.gui.databinding.interfaces;
namespace com.mivenia.framework.gui.databinding
{

	/// <summary>
	/// Implements a ComboBox for databound enums
	/// </summary>
	public class EnumComboBox : ComboBox
	{

		/// <summary>
		/// Computed once per type by checking whether the lowercased executable path contains the
		/// designer-mode resource text.
		/// </summary>
		protected static readonly bool IsRunningInDesigner =  System.Windows.Forms.Application.ExecutablePath.ToLower().IndexOf(Resources.BindingInterfacesResources.IsRunningInDesignerMode) >= 0;

		/// <summary>
		/// Set only by InternalAddItems, so until then both type fields are null and wrapper-based
		/// conversions are skipped or unavailable.
		/// </summary>
		bool _isInitialized = false;
		Type _enumType;
		Type _enumWrapperType;

		public EnumComboBox() : base()
		{
			// DropDownList limits the text to listed items, so base.Text is always one of the
			// display names.
			this.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public void ChangeLanguage()
		{
			if (_isInitialized && !IsRunningInDesigner) //Issue242
			{
			// Selection is restored by position, not by text, because every display name changes
			// with the language.
			int restoreIndex = this.SelectedIndex;
			this.Items.Clear();
			IEnumWrapper wrapper = (IEnumWrapper)Activator.CreateInstance(_enumWrapperType);
				wrapper.ChangeLanguage();
				foreach (String sEnum in wrapper.DisplayNames)
				{
					this.Items.Add(sEnum);
				}
			this.SelectedIndex = restoreIndex;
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
					InternalAddItems(new DefaultEnumType());
					return DefaultEnumType.DefaultEnum.EnumA;
				}
				// Needs a prior assignment to the setter, since only that records
				// _enumWrapperType; the wrapper's Text setter turns the shown display name into
				// the enum name parsed below.
				IEnumWrapper w = (IEnumWrapper)Activator.CreateInstance(_enumWrapperType);
				w.Text = base.Text;
				w.EnumValue = Enum.Parse(_enumType, w.Text);
				return w;
			}
			set
			{
				if (value == null || value is System.DBNull)
					return;
				// The first non-null value decides which wrapper and enum type the control uses.
				if (!_isInitialized)
					InternalAddItems(value);
				IEnumWrapper w = (IEnumWrapper)Activator.CreateInstance(_enumWrapperType);
				// A wrapper's ToString returns its enum name, which is then mapped to the shown
				// display name.
				w.Text = value.ToString();
				base.Text = w.EnumString2DisplayName(w.Text);
			}
		}

		public override string Text
		{
			get
			{
				if (IsRunningInDesigner)
					return DefaultEnumType.DefaultEnum.EnumA.ToString();
				if (!_isInitialized)
					return base.Text;

				// The wrapper accepts either an enum name or a display name and normalises it back
				// to a display name.
				IEnumWrapper w = (IEnumWrapper)Activator.CreateInstance(_enumWrapperType);

				w.Text = base.Text;
					return w.EnumString2DisplayName(w.Text);
			}
			set
			{
				if (!IsRunningInDesigner)
				{
				// Writes made before initialization are dropped.
				if (_isInitialized)
				{
					IEnumWrapper w = (IEnumWrapper)Activator.CreateInstance(_enumWrapperType);
					w.Text = value;
					base.Text = w.EnumString2DisplayName(w.Text);
				}
			}
		}
		}
		

		private void InternalAddItems(object o)
		{
			this.Items.Clear();
			// The bound value's own type is instantiated, so it must be an IEnumWrapper with a
			// parameterless constructor.
			IEnumWrapper w = (IEnumWrapper)Activator.CreateInstance(o.GetType());

			_enumType = w.EnumType;
			_enumWrapperType = w.GetType();

			foreach (String sEnum in w.DisplayNames)
			{
				this.Items.Add(sEnum);
			}
			_isInitialized = true;
		}
	}
}
