/*
 * Checks the command framework on a test page. Two invokers bound to one command name both run the
 * handler chosen by the CommandHandler attribute. The command's status enables or disables every
 * invoker bound to it. Escape runs the CancelDialog command until that command is disabled.
 */
using System;
using System.Windows.Forms;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.command;
using Xunit;

namespace FastForward.Tests.Framework
{
	[Collection("WinForms")]
	public class CommandTests
	{
		public class Page : DialogBase
		{
			public readonly Button SaveButton = new Button();
			public readonly ToolStripButton SaveItem = new ToolStripButton();
			public int Saved;
			public int Cancelled;

			public Page()
			{
				ToolStrip toolStrip = new ToolStrip();
				toolStrip.Items.Add(SaveItem);
				Controls.Add(toolStrip);
				Controls.Add(SaveButton);
			}

			/// <summary>
			/// The cancel command is tied to a button that is never added to the page or clicked;
			/// in this test it is reached only through the Escape key.
			/// </summary>
			protected override void AddCommands()
			{
				AddCommand("SAVEDOCUMENT", SaveButton, "Click");
				AddCommand("SAVEDOCUMENT", SaveItem, "Click");
				AddCommand(EnumDialogCommands.CancelDialog.ToString(), new Button(), "Click");
			}

			/// <summary>
			/// Handlers are matched to commands by the name in the attribute, not by the method
			/// name.
			/// </summary>
			[CommandHandler("SAVEDOCUMENT")]
			public void OnSave(object sender, EventArgs e)
			{
				Saved++;
			}

			[CommandHandler("CancelDialog")]
			public void OnCancel(object sender, EventArgs e)
			{
				Cancelled++;
			}

			public Command Command(string name)
			{
				return GetCommand(name);
			}

			public void PressKey(Keys key)
			{
				OnKeyDown(new KeyEventArgs(key));
			}
		}

		[Fact]
		public void InvokersExecuteTheCommandHandlerAndShowTheCommandStatus()
		{
			GuiTestHost host = new GuiTestHost();
			Page page = host.Host(new Page());
			host.Show();
			try
			{
				page.SaveButton.PerformClick();
				page.SaveItem.PerformClick();
				Assert.Equal(2, page.Saved);

				page.Command("SAVEDOCUMENT").Status = CommandStatus.Disabled;
				Assert.False(page.SaveButton.Enabled);
				Assert.False(page.SaveItem.Enabled);

				page.PressKey(Keys.Escape);
				Assert.Equal(1, page.Cancelled);
				// Once CancelDialog is disabled, Escape no longer runs its handler, so the count
				// stays at 1.
				page.Command("CancelDialog").Status = CommandStatus.Disabled;
				page.PressKey(Keys.Escape);
				Assert.Equal(1, page.Cancelled);
			}
			finally
			{
				host.Close();
			}
		}
	}
}
