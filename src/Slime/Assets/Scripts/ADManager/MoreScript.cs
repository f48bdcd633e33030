/*
 * Hides this button unless ADManager reports isGuoNei; a click forwards to ADManager.more.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreScript : MonoBehaviour
{
	void Start()
	{
		if (!ADManager._instance.isGuoNei)
		{
			this.gameObject.SetActive(false);
		}
	}

	public void clickMore()
	{
		ADManager._instance.more();
	}
}
