/*
 * Registers a service on a hosted page and resolves services from a sub page nested inside it.
 * Lookups climb the parents first and then fall back to the root services. Neither the host above
 * the page nor the dialog manager sees a service registered on the page.
 */
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.service;
using Xunit;

namespace FastForward.Tests.Framework
{
	[Collection("WinForms")]
	public class ServiceHierarchyTests
	{
		public interface IPageService { }

		private class PageService : IPageService { }

		private class Page : DialogBase
		{
			public readonly System.Windows.Forms.Panel Inner = new System.Windows.Forms.Panel();

			public Page()
			{
				Controls.Add(Inner);
			}
		}

		[Fact]
		public void ServicesAreFoundUpTheHierarchyThenAmongTheRootServices()
		{
			using (GuiTestHost host = new GuiTestHost())
			{
				Page page = host.Host(new Page());
				Page subPage = new Page();
				// A Form can only be added to another control's Controls when TopLevel is false;
				// otherwise WinForms throws.
				subPage.TopLevel = false;
				page.Inner.Controls.Add(subPage);
				IPageService service = new PageService();
				page.RegisterService<IPageService>(service);

				Assert.Same(service, subPage.GetService<IPageService>());
				Assert.False(host.HasServiceInHierarchy<IPageService>());
				Assert.Same(DialogManagerBase.Instanz.GetRootService<IResourceManager>(), subPage.GetService<IResourceManager>());
				Assert.Same(host.MessageService, subPage.GetService<IMessageService>());
				Assert.Null(DialogManagerBase.Instanz.GetService<IPageService>());
			}
		}
	}
}
