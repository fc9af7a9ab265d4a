using UnityEngine;

/// <summary>
/// Attach this script to any child of the object that contains InvEquipment.
/// Use inventory item's Game Object field to specify this attachment point's value.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Create an instance of the specified prefab and attach it to the attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again returns the existing child without recreating it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;
			// Any previous child is destroyed first, so passing null just clears the point.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform ct = mChild.transform;
				// Parented and reset in local space, so the child sits exactly at the point with
				// unit scale relative to it.
				ct.parent = t;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
