/// <summary>
/// Told which button of a popup was clicked.
/// </summary>
public interface DelegatePopup
{
		void onClick (int index);
}
