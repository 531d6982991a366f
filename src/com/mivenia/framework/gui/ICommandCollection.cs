using com.mivenia.framework.gui.command;

namespace com.mivenia.framework.gui {
	/// <summary>
	/// Commandcollection fuer die unterschiedlichen Commands
	/// </summary>
	public interface ICommandCollection {
	#region Public Methods (4)

		/// <summary>
		/// Command bei einer Collection anmelden
		/// </summary>
		/// <param name="commandName"></param>
		/// <param name="cmd"></param>
		void RegisterCommand(string commandName, Command cmd);


		/// <summary>
		/// Prueft ob es einen passenden Command in der Collection gibt.
		/// </summary>
		/// <param name="commandName"></param>
		/// <returns></returns>
		bool HasCommand(string commandName);


		Command GetCommand(string commandName);
		void UnregisterCommand(string commandName);

	#endregion Public Methods
	}
}
