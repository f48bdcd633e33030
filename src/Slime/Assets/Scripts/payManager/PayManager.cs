using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent singleton for purchases. The methods that take a string id are the callbacks from the
/// Android side.
/// </summary>
public class PayManager : MonoBehaviour
{
    public static PayManager _instance;
    /// <summary>
    /// 弹出去广告提示框
    /// </summary>
    public GameObject adbtn;
    public GameObject noadtip;

    //支付物品
    private GameObject payobj;
    //回调
    private System.Action paycallback;
    private System.Action paycallbackfalse;

    //是否是 支付功能
    private bool isPay;

    [HideInInspector]
    public Dictionary<GameObject, int> noad_bind_object = new Dictionary<GameObject, int>();

    void Awake()
    {
        print("==Awake==");
        print(_instance);


        //如果实例还没赋值就把自己赋值给他
        if (_instance == null)
        {
            _instance = this;
        }

        //如果实例已经赋值 而且不是自己，那就删掉自己（保持_instance的初心——始终都只能有一个）：
        else
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);

        //判断是否是订单防crash
        if (PlayerPrefs.GetInt("isorderCrash") == 1)
        {

            //消费失败
            PlayerPrefs.SetInt("isorderCrash", 0);

            _instance.orderSuccess("");
        }




    }

	/// <summary>
	/// Start this instance.
	///初始化按钮状态
	/// </summary>
    void Start()
    {

        int ishidepay = PlayerPrefs.GetInt("pay_noad");

        print("===haspaynoad==" + ishidepay);

        // The remove-ad button is hidden once it has been bought, and always when isGuoNei is
        // true.
        if (ishidepay == 1)
        {
            _instance.hideRemoveAdBt();
        }
        //是否是国内广告
        if (ADManager._instance.isGuoNei)
        {
            _instance.hideRemoveAdBt();
        }

        //付款界面初始化
        _instance.payobj = transform.Find("Canvas").Find("PayTest").gameObject;

        payobj = transform.Find("Canvas").Find("PayTest").gameObject;
    }


	/// <summary>
	/// Shows the remove ad bt.
	/// 展示输出广告按钮
	/// </summary>
    //如果没购买过 则显示 如果已购买 则不显示
    public void showRemoveAdBt()
    {

        // Shows the remove-ad button only while "pay_noad" is not 1.
        if (PlayerPrefs.GetInt("pay_noad") == 1)
        {
            _instance.adbtn.SetActive(false);
            return;
        }
        _instance.adbtn.SetActive(true);
    }
	/// <summary>
	/// Hides the remove ad bt.
	/// </summary>

    public void hideRemoveAdBt()
    {
        _instance.adbtn.SetActive(false);
    }
	/// <summary>
	/// Clicks the showpay.
	/// </summary>

    public void click_showpay()
    {
        _instance.noadtip.SetActive(true);
    }
	/// <summary>
	/// Click colsepaytip.
	/// </summary>
    public void click_colsepaytip(){
        _instance.noadtip.SetActive(false);
    }

	/// <summary>
	/// Clicks the noad.
	/// </summary>
    public  void clickbtn_noad()
	{


        // Buys product id 0 at 2.99. On success it hides the button and tip, stores "pay_noad" and
        // hides every bound object.
        _instance.pay(0, 2.99f, "Remove advertising", () =>
		{
            print(_instance.adbtn);
            print(_instance.adbtn.activeSelf);
			_instance.adbtn.SetActive (false);
            _instance.noadtip.SetActive(false);

			PlayerPrefs.SetInt ("pay_noad", 1);
			_instance.noadSuccess();
		});
    }

	/// <summary>
	/// Pay1:提交订单  请求支付接口
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="price">Price.</param>
	/// <param name="gooditem">Gooditem.</param>
	/// <param name="action1">Action1.</param>
    public void pay1(int id,float price,string gooditem,System.Action action1)
    {
        //args  支付id  支付金额   支付物品    callback
        _instance.paycallback = action1;
        // Only one success callback is kept, so a second pay before the first returns replaces it.
        isPay = true;
        // Calls the static Java method pay on the class named by ADManager calssl.
        AndroidJavaClass jc = new AndroidJavaClass(ADManager._instance.calssl);
        jc.CallStatic("pay",id,price,gooditem);

    }
	/// <summary>
	/// 支付功能 给unity调用
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="price">Price.</param>
	/// <param name="gooditem">Gooditem.</param>
	/// <param name="action1">Action1.支付成功回调（android）.</param>
	/// <param name="payfalsecb">Payfalsecb.支付失败回调.</param>
    public void pay(int id,float price,string gooditem,System.Action action1,System.Action payfalsecb = null)
    {
        _instance.paycallbackfalse = payfalsecb;

        _instance.pay1(id,price, gooditem, action1);
        //记录订单id
        PlayerPrefs.SetInt("cur_orderid", id);
        print("==orderSuccess=id=" + PlayerPrefs.GetInt("cur_orderid", 0));
    }

    private System.Action<int> register_order_cb;
    bool hasOrder;
    int hasOrderId;
    private int curid;
    public void register_ordercb(System.Action<int> rocb)
    {
        // An order result that arrived before registration is delivered at once and cleared.
        // Otherwise the callback is kept for later.
        if (_instance.hasOrder)
        {
            rocb(hasOrderId);
            _instance.hasOrder = false;
        }
        else
        {
            _instance.register_order_cb = rocb;
        }
    }
    //判断订单处防crash
    public void orderCrash()
    {

        // Marks an order in progress so that the next Awake can recover it.
        PlayerPrefs.SetInt("isorderCrash", 1);

    }

    /// <summary>
	/// 安卓提交订单成功 java回调的返回值
	/// </summary>
	/// <param name="id">Identifier.</param>

    public void orderSuccess(string id)
    {

        int realOrderId;
        // An empty or non-numeric id parses to 0, which is handled here as the no-ads order with
        // no prompt. Other ids go to the registered callback.
        int.TryParse(id, out realOrderId);

        hasOrderId = realOrderId;
        // hasOrder is set even when a callback is already registered, so the next register_ordercb
        // call receives this id at once.
        hasOrder = true;

        if (realOrderId == 0)
        {
            //消费失败 不能弹出提示 只能内部处理
            _instance.hideRemoveAdBt();
            _instance.noadtip.SetActive(false);
            PlayerPrefs.SetInt("pay_noad", 1);
            _instance.noadSuccess();
        }
        else
        {
            if (_instance.register_order_cb != null)
            {
                _instance.register_order_cb(realOrderId);

            }
        }


        //是否是 支付功能
        _instance.isPay = false;
        print("==orderSuccess=id=" + id);
    }

    /// <summary>
	/// 取消广告成功
	/// </summary>
    public void noadSuccess()
    {
        // Every object registered in noad_bind_object is hidden. The int value is not read here.
        foreach (var item in _instance.noad_bind_object)
        {
            item.Key.SetActive(false);
        }
    }

    /// <summary>
	/// Pays the success.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// 支付成功 安卓回调id
	/// 

    public void paySuccess(string id)
    {

        _instance.isPay = false;
        ADManager._instance.androidToast("购买成功");
        //判断物体是否销毁
        if (GameObject.Find("PayManager") == null)
        {
            print("没有找到PayManager");
            return;
        }

        _instance.paycallback();
    }

    /// <summary>
	/// Pays the false.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// 支付失败  安卓回调
	public void payFalse(string id)
    {
        _instance.isPay = false;
        ADManager._instance.androidToast("购买失败");
        print("==payFalse==");

        
        // The failure callback is optional and may be null.
        if (_instance.paycallbackfalse != null) {
            _instance.paycallbackfalse();

        }
    }
}
