/*
 * Hides this object once pay_noad is 1, and registers it with PayManager so noadSuccess hides it
 * after a purchase.
 */
using UnityEngine;

//绑定 除了广告按钮以外 其他的按钮 用这个组件
public class bingOtherNoadBtn : MonoBehaviour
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
}
