/*
 * Like bingOtherNoadBtn, hides itself and registers for noadSuccess; Pay starts the remove-ads
 * purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class noads_pay : MonoBehaviour
{
    void Start()
    {
        int ishidepay = PlayerPrefs.GetInt("pay_noad");
        if (ishidepay == 1)
        {
            this.gameObject.active = false;
        }
        print("==haspaynoad==" + ishidepay);


        PayManager._instance.noad_bind_object.Add(this.gameObject, 1);
    }

    public void Pay()
    {

        // Only a success callback is passed, so a failed purchase leaves pay_noad unchanged.
        PayManager._instance.pay(0, 2.99f, "Remove advertising", () =>
		{
			PlayerPrefs.SetInt ("pay_noad", 1);
			PayManager._instance.noadSuccess();
		},null);
    }

}
