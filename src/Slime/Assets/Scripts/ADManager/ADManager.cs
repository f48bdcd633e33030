/*
 * Keeps one ADManager alive across scene loads and turns menu, toast and vivo requests into static
 * calls on the Java class named in calssl. enterVivoGameCenter stores its callback until the Java
 * side's enterVivoGameCenterSuccess message runs it.
 */
using UnityEngine;

public class ADManager : MonoBehaviour
{
    public static ADManager _instance;

    //是否是国内版本
    public bool isGuoNei = false;

    //安卓桥接类
    public string calssl = "com.unity3d.player.ADManager";

    //进入vivo游戏中心回调
    private System.Action m_vivoCallback;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);

        SDKPlatformManager.getInstance().SDKInit();
    }

    //更多游戏
    public void more()
    {
        callAndroid("more");
    }

    //隐私政策
    public void yszc()
    {
        callAndroid("yszc");
    }

    public void androidToast(string str)
    {
        callAndroid("toast", str);
    }

    public void enterVivoGameCenter(System.Action callback)
    {
        // Only the latest callback is kept, so a second request sent before the answer replaces
        // the first.
        m_vivoCallback = callback;
        callAndroid("enterVivoGameCenter");
    }

    //已进入vivo游戏中心 java回调
    public void enterVivoGameCenterSuccess(string str)
    {
        if (m_vivoCallback != null)
        {
            m_vivoCallback();
        }
    }

    void callAndroid(string method, params object[] args)
    {
        AndroidJavaClass jc = new AndroidJavaClass(calssl);
        jc.CallStatic(method, args);
    }
}
