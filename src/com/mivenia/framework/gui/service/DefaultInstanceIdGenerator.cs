using System;

namespace com.mivenia.framework.gui.service
{
	/// <summary>
	/// Simple default implementation.
	/// </summary>
	public class DefaultInstanceIdGenerator : IInstanceIdGenerator
	{
		private long lastInstanceNumber;

		private Random random;

		/// <summary>
		/// Instantiate default instance id generator.
		/// </summary>
		public DefaultInstanceIdGenerator()
		{
			lastInstanceNumber = 0;
			random = new Random();
		}

		#region implemented methods of IInstanceIdGenerator

		/// <summary>
		/// Create a new unique ID.
		/// </summary>
		/// <returns>New unique ID (unique in this process).</returns>
		public virtual string GetNewUniqueInstanceId()
		{
			lock(this) 
			{
				return (++lastInstanceNumber) + "-" 
					+ random.Next();
			}
		}
		
		#endregion
	}
}
