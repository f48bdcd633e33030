/*
 * Translates the UI at runtime. Awake keeps one persistent instance, reads a language code from
 * the Android activity, and indexes sprites from four Resources folders by name. getLanguageType
 * maps that raw code to a LanguageConfig column. getLanguageText looks a string up in the source
 * column chosen by changeType. changeTextPart walks a GameObject's children and rewrites Text,
 * Image and SpriteSwap Button sprites. Awake must run before any static call, because those calls
 * read _instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; every static method dereferences it.
    /// </summary>
    public static LanguageManager _instance;

    //是否是 中英文项目 如果为true 则只显示简体中文
    public bool isChinese = false;
    //变量切换变量 1 表示中英文 2 表示全英文
    static int changeType = 2;


    //系统检测到的语言

    public int languagType = 1;

    //项目用到的字库
    public Font font;

    public bool printTextArrr = false;

    [HideInInspector]
    public Sprite[] spriteArr;
    /// <summary>
    /// Maps a sprite name to its sprite and is built in Awake; when two folders hold the same name,
    /// the first one loaded wins.
    /// </summary>
    public Hashtable ht;
    void Awake()
    {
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
        // Keeps the object across scene loads, so the sprite table and the language code are built
        // only once.
        DontDestroyOnLoad(this.gameObject);

        print("====Awake===000=");

        if (isChinese)
        {
            // changeType is static, so this choice also governs the static getLanguageText calls.
            changeType = 1;
        }

        //hashtable
        ht = new Hashtable();

        //获取语言类型
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            // Needs the Android player, and the current activity must expose getLanguageType
            // returning an int.
            using (var activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))

                languagType = activity.Call<int>("getLanguageType");
        }

        string[] spriteFolders = new string[] { "chinese/Textures", "chinese/Textures/LevelIcon", "chinese/UI 2.0", "chinese/UI 2.0/2.0" };

        int spriteCount = 0;

        // spriteArr grows by each folder's count, so the sprites of all four folders end up in one
        // array in folder order.
        for (int i = 0; i < spriteFolders.Length; i++)
        {
            //加载目录下 所有图片
            var sprites = Resources.LoadAll(spriteFolders[i], typeof(Sprite));
            //存储到spriteArr
            System.Array.Resize(ref spriteArr, spriteCount + sprites.Length);
            for (var j = 0; j < sprites.Length; j++)
            {
                spriteCount++;
                spriteArr[spriteCount - 1] = (Sprite)sprites[j];
                string key = spriteArr[spriteCount - 1].name;

                // Duplicate names are skipped, because Hashtable.Add throws for a key that already
                // exists.
                if (!ht.ContainsKey(key))
                {
                    ht.Add(key, spriteArr[spriteCount - 1]);
                }
            }
        }
    }

    void Update()
    {
    }

    //获取当前语言环境 返回值  2英文 1 中文 3 阿拉伯文
    public static int getLanguageType()
    {
        // Raw codes not listed fall through to 2; for example, raw 10 gives 4 and raw 7 gives 2.
        if (_instance.languagType == 1)
        {
            return 1;
        }
        else if (_instance.languagType == 0)
        {

            return 2;
        }
        else if (_instance.languagType == 2)
        {

            return 3;
        }
        else if (_instance.languagType == 10)
        {
            return 4;
        }
        else if (_instance.languagType == 9)
        {
            return 5;
        }
        else if (_instance.languagType == 3)
        {
            return 6;
        }
        else if (_instance.languagType == 13)
        {
            return 7;
        }
        else if (_instance.languagType == 8)
        {
            return 8;
        }
        return 2;

    }

    //获得语言 中文转对应国家语言
    public static string getLanguageText(string str)
    {

        //获取当前语言环境
        int currentType = getLanguageType();

        string translated = str;

        //匹配
        for (int i = 0; i < LanguageConfig.languageArray.GetLength(0); i++)
        {
            // Column changeType holds the source text. A row matches only on exact equality, and
            // when no row matches, str is returned unchanged.
            if (str.Equals(LanguageConfig.languageArray[i, changeType]))
            {
                if (changeType == 2)
                {
                    // For example, with changeType 2 and a Chinese device (1), a row whose column
                    // 2 equals the text yields its column 1.
                    if (currentType == 1)
                    {
                        translated = LanguageConfig.languageArray[i, currentType];
                        break;
                    }

                    // Any other language keeps column 2, which equals the input.
                    translated = LanguageConfig.languageArray[i, 2];


                    break;
                }
                else
                {
                    // Arabic (3) reads LanguageConfig.arabicArray at the same row instead of a
                    // column.
                    if (currentType == 3)
                    {
                        translated = LanguageConfig.arabicArray[i];
                        break;
                    }
                    translated = LanguageConfig.languageArray[i, currentType];
                    break;
                }
            }
        }


        return translated;
    }


    //自动更改 Hierarchy 里的Canvas下的所有文件
    public void changeText()
    {
        changeTextPart(GameObject.Find("Canvas"));
    }

    public void changeTextPart(GameObject gopart)
    {
        int sourceType = 1;
        // sourceType equals changeType; when the device language already matches it, nothing is
        // changed.
        if (changeType == 2)
        {
            sourceType = 2;
        }
        print(getLanguageType() + "+" + sourceType);
        if (getLanguageType() == sourceType)
        {

            return;
        }

        //获取当前所有text文本
        var transforms = gopart.transform.GetComponentsInChildren<Transform>(true);

        // The walk includes inactive children and gopart itself. The checks exclude each other: an
        // object with a Text is never treated as an Image, and one with an Image never reaches the
        // Button branch.
        for (int i = 0; i < transforms.Length; i++)
        {
            //获取文本
            if (transforms[i].GetComponent<Text>())
            {

                Text txt = transforms[i].GetComponent<Text>();

                // Every Text gets the shared font, even when no translation row matches.
                txt.font = font;

                txt.text = getLanguageText(txt.text);

            }
            else if (transforms[i].GetComponent<Image>())
            {

                Image img = transforms[i].GetComponent<Image>();

                changeEnglishImage(img);

            }
            else if (transforms[i].GetComponent<Button>())
            {

                //更新按钮图片 用这种更换的方式 可以不用 sprite 放到atlas里
                if (transforms[i].GetComponent<Button>().transition == UnityEngine.UI.Selectable.Transition.SpriteSwap)
                {
                    // SpriteState is a struct, so the edited copy has to be written back to the
                    // Button at the end.
                    var spriteState = transforms[i].GetComponent<Button>().spriteState;
                    if (spriteState.highlightedSprite != null)
                    {
                        // The key joins the name and the rect size; a 120x60 sprite named play
                        // gives play_120_60.
                        string highlightedKey = spriteState.highlightedSprite.name + "_" + spriteState.highlightedSprite.textureRect.width + "_" + spriteState.highlightedSprite.textureRect.height;
                        if (ht.Contains(highlightedKey))
                        {
                            spriteState.highlightedSprite = (Sprite)ht[highlightedKey];
                        }
                    }

                    if (spriteState.pressedSprite != null)
                    {
                        string pressedKey = spriteState.pressedSprite.name + "_" + spriteState.pressedSprite.textureRect.width + "_" + spriteState.pressedSprite.textureRect.height;
                        if (ht.Contains(pressedKey))
                        {
                            spriteState.pressedSprite = (Sprite)ht[pressedKey];
                        }
                    }

                    if (spriteState.disabledSprite != null)
                    {
                        string disabledKey = spriteState.disabledSprite.name + "_" + spriteState.disabledSprite.textureRect.width + "_" + spriteState.disabledSprite.textureRect.height;
                        if (ht.Contains(disabledKey))
                        {
                            spriteState.disabledSprite = (Sprite)ht[disabledKey];
                        }
                    }
                    transforms[i].GetComponent<Button>().spriteState = spriteState;
                }
            }

        }
    }


    //修改背景图片
    public void changeEnglishImage(Image img)
    {
        if (img.sprite == null && img != null)
        {
            return;
        }
        //寻找英文图片 如果存在英文图片 并且已经不是英文图片 则更换
        for (int i = 0; i < spriteArr.Length; i++)
        {

            // A linear scan: the first sprite in spriteArr with the same name replaces the current
            // one, so folder order decides ties.
            if (spriteArr[i] != null && spriteArr[i].name.Equals(img.sprite.name))
            {
                img.sprite = spriteArr[i];
                break;
            }
        }
    }

}
