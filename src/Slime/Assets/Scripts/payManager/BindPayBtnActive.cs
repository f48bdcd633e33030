/*
 * Shows PayManager's remove-ad button while this UI is enabled, unless pay_noad is 1, and hides
 * the button again on disable.
 */
using UnityEngine;

public class BindPayBtnActive : MonoBehaviour
{
    //UI active时运行
    void OnEnable()
    {
        if (PayManager._instance)
        {
            if (PlayerPrefs.GetInt("pay_noad") == 1)
            {
                return;
            }
            PayManager._instance.showRemoveAdBt();
        }
        else
        {

            // PayManager._instance is not set yet, so this retries once shortly afterwards.
            Invoke("iv", 0.01f);

        }

    }

    void iv()
    {
        if (PlayerPrefs.GetInt("pay_noad") == 1)
        {
            return;
        }
        PayManager._instance.showRemoveAdBt();
    }

    void OnDisable()
    {
        if (PayManager._instance)
        {
            PayManager._instance.adbtn.SetActive(false);
        }
    }
}
