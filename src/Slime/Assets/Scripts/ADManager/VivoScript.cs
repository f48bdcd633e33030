/*
 * Shows a once-per-day reward button. Start hides btn1 when today's day number is already stored.
 * clickbtn opens the game center layer. open asks ADManager to enter the game center, and its
 * callback hides both buttons, shows a toast and stores today's day.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class VivoScript : MonoBehaviour
{

    public GameObject gamecenterLayer;
    public GameObject btn1;

    public GameObject btn2;
    void Start()
    {
        // Only the day of the month is stored and compared, for example 12.
        int today = DateTime.Now.Day;
        int recordedDay = PlayerPrefs.GetInt("vivo_gamecenter_day",0);
        print("=======recourdday:"+recordedDay);
        if (today == recordedDay) {
            //已领取
            btn1.SetActive(false);
            return;

        }
        //未领取
        btn1.SetActive(true);

    }
    public void clickbtn() {
        gamecenterLayer.SetActive(true);
    }

    public void open(){
        
        ADManager._instance.enterVivoGameCenter(() => {

            print(" == enter==");
            btn1.SetActive(false);
            btn2.SetActive(false);
            ADManager._instance.androidToast("恭喜获得奖励");
            int today =  DateTime.Now.Day;
            PlayerPrefs.SetInt("vivo_gamecenter_day", today);
        });
    }

}
