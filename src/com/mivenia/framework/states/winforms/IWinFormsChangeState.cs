/*
 * WinForms state with two sync methods: compare value from source, and control from state.
 */
namespace com.mivenia.framework.states.winforms {
	public interface IWinFormsChangeState : IWinFormsState {
		void UpdateCompareFromSource();

		void UpdateControlFromState();
	}
}
