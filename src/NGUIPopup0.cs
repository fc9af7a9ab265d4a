using UnityEngine;

/// <summary>
/// Popup with a text and buttons: 0 restart, 1 home, 2 resume. A click tells the delegate and closes it.
/// </summary>
public class NGUIPopup0 : MonoBehaviour
{
		public UILabel _label;
		private DelegatePopup _delegate;

		public void setDelegate (DelegatePopup d)
		{
				_delegate = d;
		}

		public void setText (string text)
		{
				_label.text = text;
		}

		public void clickRestart ()
		{
				click (0);
		}

		public void clickHome ()
		{
				click (1);
		}

		public void clickResume ()
		{
				click (2);
		}

		private void click (int index)
		{
				_delegate.onClick (index);
				Destroy (gameObject);
		}
}
