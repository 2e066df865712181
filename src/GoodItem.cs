using UnityEngine;

/// <summary>
/// A cargo object's good, e.g. "good3" for a customer whose goodName is "good3".
/// </summary>
public class GoodItem : MonoBehaviour
{
	public string key;
}
