/*
 * Assigns a state (write-only) to target objects; each target can be added plain or inverted, or
 * removed, and the targets are listed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using log4net;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.states {
	public interface IStateAdapter {

		string Name { get; set; }

		IState State { set; }
		ICollection Targets { get; }
		
		void Add(Object target);
		void AddInvert(Object target);
		void Add(Object target, bool invert);
		void Remove(Object target);
	}
}
