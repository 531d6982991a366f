/*
 * Binds an EnumRadioGroup to the Art property of a page's data object. Once the host is shown, the
 * group offers two radio buttons with the first checked. Checking the second writes EnumB into the
 * data and marks the page dirty.
 */
using System.Windows.Forms;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.dialog;
using Xunit;

namespace FastForward.Tests.Framework
{
	[Collection("WinForms")]
	public class EnumRadioGroupTests
	{
		public class Ablage
		{
			private DefaultEnumType _art = new DefaultEnumType();

			public DefaultEnumType Art
			{
				get { return _art; }
				set { _art = value; }
			}
		}

		public class AblagePage : CheckDirtyDialog
		{
			public readonly EnumRadioGroup ArtGroup = new EnumRadioGroup();
			public readonly MiveniaBindingSource Source = new MiveniaBindingSource();
			public readonly Ablage Data = new Ablage();

			public AblagePage()
			{
				Controls.Add(ArtGroup);
				Source.DataSource = typeof(Ablage);
				// OnPropertyChanged writes each change of the selection to the data at once, so
				// the assertions right after setting Checked already see it.
				ArtGroup.DataBindings.Add(new Binding("SelectedEnumWrapperValue", Source, "Art", true, DataSourceUpdateMode.OnPropertyChanged));
				BindingSource = Source;
				Load += delegate { BindData(Data); };
			}
		}

		[Fact]
		public void TheCheckedRadioButtonIsWrittenBackToTheData()
		{
			GuiTestHost host = new GuiTestHost();
			AblagePage page = host.Host(new AblagePage());
			host.Show();
			try
			{
				Assert.Equal(2, page.ArtGroup.RadioButtons.Count);
				Assert.True(page.ArtGroup.RadioButtons[0].Checked);

				page.ArtGroup.RadioButtons[1].Checked = true;

				Assert.Equal(DefaultEnumType.DefaultEnum.EnumB, page.Data.Art.Value);
				Assert.True(page.IsDirty);
			}
			finally
			{
				host.Close();
			}
		}
	}
}
