/*
 * Checks that LanguageManager swaps English texts and sprites for Chinese ones only when the
 * device's UI culture is Chinese. Each test starts from SceneTest's empty, English state.
 * ChineseArt then points Resources at a temporary folder of empty Chinese png files, and StartGame
 * runs the first frame, where translation on Start happens.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : SceneTest
{
    static Text Text(string path) => Obj(path).GetComponent<Text>();

    // Resources with Chinese sprites, in the first and the last folder, named as the English ones of the images that follow
    static void ChineseArt()
    {
        // A fresh temporary folder per call, so files left by an earlier test are never found.
        string folder = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(folder, "chinese/UI 2.0/2.0"));
        Directory.CreateDirectory(Path.Combine(folder, "chinese/Textures"));
        File.WriteAllText(Path.Combine(folder, "chinese/UI 2.0/2.0/btn_play.png"), "");
        File.WriteAllText(Path.Combine(folder, "chinese/Textures/btn_shop.png"), "");
        Resources.Folder = folder;
    }

    static Image EnglishImage(string name = "btn_play")
    {
        var image = new GameObject(name).AddComponent<Image>();
        image.sprite = new Sprite { name = name };
        return image;
    }

    [Fact]
    public void ChineseDeviceTranslatesTextsAndSprites()
    {
        // Set before StartGame so that the translation on Start already reads the Chinese culture.
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        ChineseArt();
        StartGame();
        Assert.Equal("玩家", Text("Canvas/Player").text);   // TranslateObject, on Start
        Assert.Equal("暂停", Text("Canvas/PAUSE").text);    // TranslateObject_enable, on enable
        Assert.Equal("VIP", Text("Canvas/VIP").text);       // nothing translates it

        var font = new Font();
        LanguageManager._instance.font = font;
        // Toggling the object off and on reruns the on-enable translation on the new text "VIP"
        // and applies the font just given to the manager.
        Text("Canvas/PAUSE").text = "VIP";
        Obj("Canvas/PAUSE").SetActive(false);
        Obj("Canvas/PAUSE").SetActive(true);
        Assert.Equal("会员", Text("Canvas/PAUSE").text);
        Assert.Same(font, Text("Canvas/PAUSE").font);

        // The Chinese sprite must be a new object that still carries the English name.
        foreach (var name in new[] { "btn_play", "btn_shop" })
        {
            var image = EnglishImage(name);
            var english = image.sprite;
            LanguageManager._instance.changeTextPart(image.gameObject);
            Assert.NotSame(english, image.sprite);
            Assert.Equal(name, image.sprite.name);
        }
    }

    [Fact]
    public void EnglishDeviceChangesNothing()
    {
        // The Chinese files exist here too, so an unchanged sprite shows that the culture, not the
        // files, decides.
        ChineseArt();
        StartGame();
        Assert.Equal("Player", Text("Canvas/Player").text);
        Assert.Equal("PAUSE", Text("Canvas/PAUSE").text);
        var image = EnglishImage();
        var english = image.sprite;
        LanguageManager._instance.changeTextPart(image.gameObject);
        Assert.Same(english, image.sprite);
    }

    [Fact]
    public void DeviceCodesMapToLanguageTypes()
    {
        var manager = new GameObject("LanguageManager").AddComponent<LanguageManager>();
        // Pairs of raw device code and expected language type, so {5, 2} expects code 5 to give
        // the same type as code 0.
        int[,] codes = { { 1, 1 }, { 0, 2 }, { 2, 3 }, { 10, 4 }, { 9, 5 }, { 3, 6 }, { 13, 7 }, { 8, 8 }, { 5, 2 } };
        for (int i = 0; i < codes.GetLength(0); i++)
        {
            manager.languagType = codes[i, 0];
            Assert.Equal(codes[i, 1], LanguageManager.getLanguageType());
        }
    }
}
