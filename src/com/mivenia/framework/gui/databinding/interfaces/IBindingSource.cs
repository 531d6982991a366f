/*
 * Binding source contract: a combined BindingState plus separate dirty, error, warning and info
 * checks, a settable IgnoreMandatoryErrors switch, events for data updates, state changes and
 * added bindings, operations to unbind, refresh, revalidate and update, and the list of its
 * bindings.
 */
using System;
using System.Collections.Generic;

namespace com.mivenia.framework.gui.databinding.interfaces {
	public interface IBindingSource {
		event EventHandler DataSourceUpdated;
		event EventHandler StateChanged;
		event EventHandler<BindingAddedEventArgs> BindingAdded;

		BindingState State { get; }
		bool IsDirty { get; }
		bool HasErrors { get; }
		bool HasWarnings { get; }
		bool HasInfos { get; }
		bool IgnoreMandatoryErrors { get; set; }

		void Unbind();
		void Refresh();
		void Revalidate();
		void Update();

		IEnumerable<IDataBinding> Bindings { get; }
	}
}
