/*
 * Checks binding and validation on a page that tracks unsaved changes. A Mandatory property left
 * empty shows an error as soon as the page loads. Typing a value updates the bound object, clears
 * the error and makes the page dirty exactly once. Text that cannot become an int gives an error
 * on its box and makes the whole page validate as Error.
 */
using System.Windows.Forms;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.validation;
using Xunit;

namespace FastForward.Tests.Framework
{
	[Collection("WinForms")]
	public class DataBindingTests
	{
		public class Auftrag
		{
			[Mandatory]
			public string Name { get; set; }

			public int Anzahl { get; set; }
		}

		public class EditPage : CheckDirtyDialog
		{
			public readonly TextBox NameBox = new TextBox();
			public readonly TextBox AnzahlBox = new TextBox();
			public readonly MiveniaBindingSource Source = new MiveniaBindingSource();
			public readonly MiveniaErrorProvider Errors = new MiveniaErrorProvider();
			public readonly Auftrag Data = new Auftrag();
			public int DirtyChanges;

			public EditPage()
			{
				NameBox.Name = "_txtName";
				Controls.Add(NameBox);
				Controls.Add(AnzahlBox);
				// The source is given a type, not an instance, so the bindings exist before any
				// data; the instance is bound on Load through BindData.
				Source.DataSource = typeof(Auftrag);
				Source.ErrorProvider = Errors;
				NameBox.DataBindings.Add(new Binding("Text", Source, "Name", true, DataSourceUpdateMode.OnPropertyChanged));
				AnzahlBox.DataBindings.Add(new Binding("Text", Source, "Anzahl", true, DataSourceUpdateMode.OnPropertyChanged));
				BindingSource = Source;
				// Counts changes of the dirty state; the test expects exactly one after the first
				// edit.
				DirtyChanged += delegate(bool dirty) { DirtyChanges++; };
				Load += delegate { BindData(Data); };
			}
		}

		[Fact]
		public void ValidationMessagesAndDirtyStateFollowTheInput()
		{
			GuiTestHost host = new GuiTestHost();
			EditPage page = host.Host(new EditPage());
			host.Show();
			try
			{
				Assert.Equal("Kein Wert für 'Name' angegeben.", page.Errors.GetError(page.NameBox));
				Assert.Equal(1, page.CountErrorControls);
				Assert.False(page.IsDirty);
				// FocusControl finds the box by its Name, which is why only this box is given one.
				Assert.True(page.FocusControl("_txtName"));

				page.NameBox.Text = "Meier";
				Assert.Equal("Meier", page.Data.Name);
				Assert.Equal("", page.Errors.GetError(page.NameBox));
				Assert.True(page.IsDirty);
				Assert.Equal(1, page.DirtyChanges);

				page.AnzahlBox.Text = "zwei";
				Assert.NotEqual("", page.Errors.GetError(page.AnzahlBox));
				Assert.Equal(Severity.Error, page.ValidateDialog());
			}
			finally
			{
				host.Close();
			}
		}
	}
}
