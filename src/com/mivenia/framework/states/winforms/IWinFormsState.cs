/*
 * WinForms state that adds a settable Silent flag to IState.
 */
namespace com.mivenia.framework.states.winforms {
	public interface IWinFormsState : IState {
	#region Public Properties (1)

		bool Silent {
			get;
			set;
		}

	#endregion Public Properties
	}
}
