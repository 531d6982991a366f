namespace log4net.Core {
	/// <summary>
	/// This source defines categories for error codes raised by log4net.
	/// </summary>
	public enum ErrorCode {
		/// <summary>
		/// A general error.
		/// </summary>
		GenericFailure,
		/// <summary>
		/// Error while writing output.
		/// </summary>
		WriteFailure,
		/// <summary>
		/// Failed to flush file.
		/// </summary>
		FlushFailure,
		/// <summary>
		/// Failed to close file.
		/// </summary>
		CloseFailure,
		/// <summary>
		/// Unable to open output file.
		/// </summary>
		FileOpenFailure,
		/// <summary>
		/// No layout was provided (or the opening tag of a layout).
		/// </summary>
		MissingLayout,
		/// <summary>
		/// An address parse operation failed.
		/// </summary>
		AddressParseFailure
	}
}
