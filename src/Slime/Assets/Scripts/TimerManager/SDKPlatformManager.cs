/*
 * getInstance returns a single lazily created instance; SDKInit has an empty body.
 */
using UnityEngine;

public class SDKPlatformManager {

    private static SDKPlatformManager _instance;

    public static SDKPlatformManager getInstance() {
        if (_instance == null) {
            _instance = new SDKPlatformManager();
        }
        return _instance;
    }

    //平台初始化
    public void SDKInit()
    {

    }


}
