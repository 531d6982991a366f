using System;
using System.Collections.Generic;

namespace com.mivenia.framework.gui.command {
	/// <summary>
	/// Maps invoker types to command adapter types. An invoker type without an own entry
	/// gets the adapter of its nearest registered base type.
	/// </summary>
	public class CommandAdapterMapService : ICommandAdapterMapService {
		private readonly Dictionary<Type, Type> _adapterTypes = new Dictionary<Type, Type>();

		public void Register(Type invokerType, Type adapterType) {
			_adapterTypes[invokerType] = adapterType;
		}

		public CommandAdapter CreateAdapter(Type invokerType) {
			for (Type t = invokerType; t != null; t = t.BaseType) {
				if (_adapterTypes.ContainsKey(t)) {
					return (CommandAdapter)Activator.CreateInstance(_adapterTypes[t]);
				}
			}
			throw new ArgumentException("No command adapter registered for " + invokerType.FullName);
		}

		public void UnRegister(Type invokerType) {
			_adapterTypes.Remove(invokerType);
		}
	}
}
