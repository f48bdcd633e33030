using UnityEngine;
using UnityEngine.UI;

//添加到object中 用于转移语言 进入页面国际化
public class TranslateObject : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Translates this object's subtree once, at Start. Re-enabling does not translate it
        // again.
        LanguageManager._instance.changeTextPart(this.gameObject);
    }

    private void OnEnable()
    {

    }

    void Update()
    {

    }
}
