/*
 * Disposable dialog contract whose single member exposes a DialogInstanceId.
 */
using System;

namespace com.mivenia.framework.gui {
	public interface IDialog : IDisposable {
		DialogInstanceId Id { get; }
	}
}
