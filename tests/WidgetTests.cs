/*
 * Tests UI widget scripts in scenes built by Load: labels showing saved PlayerPrefs numbers, a
 * panel sliding in from an offscreen position, a pulsing size, a sprite animation and aspect-based
 * scaling. Scales rebuilds a scene at a given resolution and returns the scales two aspect scripts
 * set. The gradient test tints a four-corner quad and reads back its corner colors.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WidgetTests : GameTest
{
    // The scaling scripts on a screen of this size; returns what they set.
    private static Vector3[] Scales(int width, int height)
    {
        // The resolution is set before Load so the scene's scripts are created under the new
        // screen size.
        Screen.SetResolution(width, height, true);
        Load(() =>
        {
            Make("Main Camera", typeof(Camera)).tag = "MainCamera";
            Make("Game UI").AddComponent<aspectRatioAdjustGame>().guiStuff = Make("Game GUI").transform;
            Make("Logo").AddComponent<logoAspect>().guiStuff = Make("Logo GUI").transform;
        });
        // Game GUI comes first and Logo GUI second, matching the order of each expected array.
        return new[] { Named<Transform>("Game GUI").localScale, Named<Transform>("Logo GUI").localScale };
    }

    [Fact]
    public void WidgetsShowSavedNumbersSlidePulseAnimateAndScaleByAspect()
    {
        PlayerPrefs.SetInt("highScore", 12);
        PlayerPrefs.SetInt("allTime", 340);
        Load(() =>
        {
            Label("High Score").gameObject.AddComponent<DisplayHighscore>();
            Label("Hops").gameObject.AddComponent<DisplayAllTimeHops>();
            // The panel must start at offscreenPos, checked below, and its 0.25 s moveTime lets
            // the later 1 s run finish the move.
            Add<PanelMover>(Make("Panel", typeof(RectTransform)), "offscreenPos", new Vector2(0, 500), "moveTime", 0.25f);
            Make("Pulse", typeof(RectTransform), typeof(pulse));
            Add<endScreenSamurai>(Make("Samurai", typeof(Image)), "animFrames", Enumerable.Range(0, 9).Select(i => new Sprite()).ToArray());
        });
        Assert.Equal("12", Named<Text>("High Score").text);
        Assert.Equal("340", Named<Text>("Hops").text);
        RectTransform panel = Named<RectTransform>("Panel");
        Assert.Equal(new Vector2(0, 500), panel.anchoredPosition);
        Find<PanelMover>().MoveOnscreen();
        Host.Frame();
        // After a single frame the panel should be partway, strictly between 500 and 0.
        Assert.InRange(panel.anchoredPosition.y, 1, 499);
        Host.Run(1f);
        Assert.Equal(Vector2.zero, panel.anchoredPosition);
        // By now the pulse width should lie between 130 and 150.
        Assert.InRange(Named<RectTransform>("Pulse").sizeDelta.x, 130f, 150f);
        Image samurai = Find<endScreenSamurai>().GetComponent<Image>();
        Sprite frame = samurai.sprite;
        // 0.2 s should advance past the first of the nine sprites.
        Host.Run(0.2f);
        Assert.NotSame(frame, samurai.sprite);

        // 900x1200 is an aspect of 0.75.
        Assert.Equal(new[] { new Vector3(0.3f, 0.24f, 1f), new Vector3(0.43f, 0.11f, 1f) }, Scales(900, 1200));
    }

    [Fact]
    public void NarrowScreensScaleWiderAndTheMiddleKeepsTheLogo()
    {
        // 1080x1920 (aspect 0.5625) is narrower than 0.75, so both x scales grow: 0.3 to 0.38 and
        // 0.43 to 0.46.
        Assert.Equal(new[] { new Vector3(0.38f, 0.24f, 1f), new Vector3(0.46f, 0.1f, 1f) }, Scales(1080, 1920));
        // 650x1000 (aspect 0.65) lies between the two, and the logo keeps its default scale of
        // one.
        Assert.Equal(new[] { new Vector3(0.35f, 0.24f, 1f), Vector3.one }, Scales(650, 1000));
    }

    [Fact]
    public void GradientTintsFromEndColorToStartColorShiftedByOffset()
    {
        Load(() => Make("Title", typeof(RectTransform), typeof(UnityEngine.UI.Gradient)));
        UnityEngine.UI.Gradient gradient = Find<UnityEngine.UI.Gradient>();
        Color32[] Tint(UnityEngine.UI.Gradient.Type type, float offset)
        {
            gradient.GradientType = type;
            gradient.Offset = offset;
            VertexHelper mesh = new VertexHelper();
            foreach (Vector3 corner in new[] { new Vector3(-50, -50, 0), new Vector3(-50, 50, 0), new Vector3(50, 50, 0), new Vector3(50, -50, 0) })
                mesh.AddVert(new UIVertex { position = corner });
            mesh.AddTriangle(0, 1, 2);
            mesh.AddTriangle(2, 3, 0);
            gradient.ModifyMesh(mesh);
            UIVertex v = new UIVertex();
            // PopulateUIVertex reads each vertex back so its tinted color can be collected.
            return Enumerable.Range(0, 4).Select(i => { mesh.PopulateUIVertex(ref v, i); return v.color; }).ToArray();
        }
        // Each channel of middle is the halfway value truncated: (255+176)/2 = 215.5, which gives
        // 215.
        Color32 start = new Color32(255, 255, 0, 255), end = new Color32(251, 176, 59, 255), middle = new Color32(253, 215, 29, 255);
        // Corners: bottom left, top left, top right, bottom right.
        Assert.Equal(new[] { end, start, start, end }, Tint(UnityEngine.UI.Gradient.Type.Vertical, 0));
        Assert.Equal(new[] { end, end, start, start }, Tint(UnityEngine.UI.Gradient.Type.Horizontal, 0));
        // An offset of 0.5 turns the top corners to middle, while the bottom corners stay end.
        Assert.Equal(new[] { end, middle, middle, end }, Tint(UnityEngine.UI.Gradient.Type.Vertical, 0.5f));
        Assert.Equal(new[] { end, end, middle, middle }, Tint(UnityEngine.UI.Gradient.Type.Horizontal, 0.5f));
    }
}
