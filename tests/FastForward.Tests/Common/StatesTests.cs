/*
 * Checks that state objects follow their controls. A check box state enables and disables a button
 * through an enabled adapter. A text state is on once the text equals its given value. A date
 * picker state starts off.
 */
using System.Windows.Forms;
using com.mivenia.framework.states.winforms;
using Xunit;

namespace FastForward.Tests.Common
{
	public class StatesTests
	{
		[Fact]
		public void CheckboxStateDrivesButtonEnabled()
		{
			var checkBox = new CheckBox();
			var button = new Button();
			var adapter = new WinFormsEnabledAdapter(new WinFormsCheckBoxCheckedState(checkBox));
			adapter.Add(button);
			Assert.False(button.Enabled);

			checkBox.Checked = true;
			Assert.True(button.Enabled);
			checkBox.Checked = false;
			Assert.False(button.Enabled);
		}

		[Fact]
		public void TextAndDatePickerStatesFollowTheirControls()
		{
			var text = new TextBox();
			var textState = new WinFormsTextState(text, "ok");
			text.Text = "ok";
			Assert.True(textState.IsEnabled);

			var picker = new DateTimePicker();
			var pickerState = new WinFormsDateTimePickerState(picker);
			Assert.False(pickerState.IsEnabled);
		}
	}
}
