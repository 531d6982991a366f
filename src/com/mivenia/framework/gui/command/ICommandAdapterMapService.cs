/*
 * Maps invoker types to adapter types and builds a CommandAdapter for a given invoker type.
 */
using System;

namespace com.mivenia.framework.gui.command {
	public interface ICommandAdapterMapService {
		void Register(Type invokerType, Type adapterType);
		CommandAdapter CreateAdapter(Type invokerType);
		void UnRegister(Type invokerType);
	}
}
