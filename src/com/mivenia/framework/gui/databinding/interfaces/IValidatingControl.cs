/*
 * Control contract with one Validate method that returns an Annotation.
 */
namespace com.mivenia.framework.gui.databinding.interfaces {
	public interface IValidatingControl {
		Annotation Validate();
	}
}
