/*
 * Checks four menu components: a level pack's locked or open display, NewScroll's snapping over
 * five horizontal pages after a drag, the policy panel's toggles and OK button, and the start
 * button's fade into another scene. Each fixture creates bare GameObjects and wires the fields the
 * component reads. It steps the engine once so start-up runs, then calls handlers directly as the
 * event system would.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelPackTests : SceneTest
{
    /// <summary>
    /// Gives the pack the list, lock and star-count fields it shows or hides; SceneTest has emptied
    /// PlayerPrefs, so there is no saved progress.
    /// </summary>
    static LevelPack pack(int index)
    {
        LevelPack pack = new GameObject("Pack" + index).AddComponent<LevelPack>();
        pack.packIndex = index;
        pack.levellistContent = new GameObject("List");
        pack.lockObj = new GameObject("Lock");
        pack.needStarText = new GameObject("NeedStar").AddComponent<Text>();
        return pack;
    }

    [Fact]
    public void unlockedPackShowsItsListLockedPackItsLock()
    {
        LevelPack first = pack(0);
        LevelPack third = pack(2);
        EngineHost.Step(0.02f);

        Assert.True(first.levellistContent.activeSelf);
        Assert.False(first.lockObj.activeSelf);
        Assert.False(third.levellistContent.activeSelf);
        Assert.True(third.lockObj.activeSelf);
        // With no progress, pack 0 is open and pack 2 is locked, its text showing the 60 stars it
        // needs.
        Assert.Equal("60", third.needStarText.text);
    }
}

public class NewScrollTests : SceneTest
{
    NewScroll scroll;
    ScrollRect rect;

    public NewScrollTests()
    {
        GameObject obj = new GameObject("Scroll");
        rect = obj.AddComponent<ScrollRect>();
        scroll = obj.AddComponent<NewScroll>();
        EngineHost.Step(0);
    }

    /// <summary>
    /// Sets the scroll position between the drag's begin and end, as the ScrollRect would during
    /// the drag. It then steps 40 times 0.1 s: at the rate noted below, each step closes 0.4 of the
    /// gap. That leaves 0.6^40 of it, far under four decimals.
    /// </summary>
    float endDragAt(float position, float fromX, float toX)
    {
        scroll.OnBeginDrag(new PointerEventData { position = new Vector2(fromX, 0) });
        rect.horizontalNormalizedPosition = position;
        scroll.OnEndDrag(new PointerEventData { position = new Vector2(toX, 0) });
        for (int i = 0; i < 40; i++)
        {
            EngineHost.Step(0.1f);
        }
        return rect.horizontalNormalizedPosition;
    }

    [Fact]
    public void shortDragEasesToTheNearestPage()
    {
        scroll.OnBeginDrag(new PointerEventData { position = new Vector2(500, 0) });
        rect.horizontalNormalizedPosition = 0.3f;
        EngineHost.Step(0.05f);
        // While the drag is held the scroll stays where the ScrollRect put it.
        Assert.Equal(0.3f, rect.horizontalNormalizedPosition);
        scroll.OnEndDrag(new PointerEventData { position = new Vector2(450, 0) });
        EngineHost.Step(0.05f);
        // smooting 4 over 0.05 s closes a fifth of the gap to page 0.25
        Assert.Equal(0.29f, rect.horizontalNormalizedPosition, 4);
        // A 50 pixel drag picks the nearest of the pages 0, 0.25, 0.5, 0.75 and 1, so 0.4 settles
        // on 0.5.
        Assert.Equal(0.5f, endDragAt(0.4f, 500, 450), 4);
    }

    [Fact]
    public void longDragFlipsOnePageWithinTheFive()
    {
        // 200 pixel drags are expected to land one page past the nearest, held to 0..1. Toward
        // lower x, 0.1 gives 0.25; toward higher x, 0.45 gives 0.25 and 0.05 stays at 0.
        Assert.Equal(0.25f, endDragAt(0.1f, 500, 300), 4);
        Assert.Equal(0.5f, endDragAt(0.3f, 500, 300), 4);
        Assert.Equal(0.25f, endDragAt(0.45f, 300, 500), 4);
        Assert.Equal(0, endDragAt(0.05f, 300, 500), 4);
        scroll.setPageIndex(4);
        Assert.Equal(1, endDragAt(0.95f, 500, 300), 4);
    }
}

public class PolicyPanelTests : SceneTest
{
    PolicyPanel panel;

    public PolicyPanelTests()
    {
        panel = new GameObject("PolicyPanel").AddComponent<PolicyPanel>();
        panel.toggleButton1 = new GameObject("Toggle1");
        panel.toggleButton1.AddComponent<Toggle>();
        panel.toggleButton2 = new GameObject("Toggle2");
        panel.toggleButton2.AddComponent<Toggle>();
        panel.okButton = new GameObject("OK");
        panel.okButton.AddComponent<Button>().interactable = false;
        panel.privacyPanel = new GameObject("Privacy");
        EngineHost.Step(0.02f);
    }

    [Fact]
    public void okIsUsableOnlyWithBothTogglesOn()
    {
        Button ok = panel.okButton.GetComponent<Button>();
        // The button was created non-interactable with both toggles off, yet start-up is expected
        // to leave it usable.
        Assert.True(ok.interactable);
        panel.toggleButton1.GetComponent<Toggle>().isOn = false;
        // Each handler is called after isOn changes, in the order a toggle's value-changed event
        // follows the change.
        panel.toggleButton1Click(false);
        Assert.False(ok.interactable);
        panel.toggleButton1.GetComponent<Toggle>().isOn = true;
        panel.toggleButton1Click(true);
        Assert.True(ok.interactable);
        panel.toggleButton2.GetComponent<Toggle>().isOn = false;
        panel.toggleButton2Click(false);
        Assert.False(ok.interactable);
    }

    [Fact]
    public void okSavesAcceptanceAndClosesPrivacyShowsAndHides()
    {
        Assert.False(panel.privacyPanel.activeSelf);
        panel.showPrivacyPanel();
        Assert.True(panel.privacyPanel.activeSelf);
        panel.hidePrivacyPanel();
        Assert.False(panel.privacyPanel.activeSelf);

        panel.okClick();
        // Acceptance is stored as int 1 under "IsAccept", and OK hides the whole panel.
        Assert.Equal(1, PlayerPrefs.GetInt("IsAccept"));
        Assert.False(panel.gameObject.activeSelf);
    }
}

public class FadeTests : SceneTest
{
    [Fact]
    public void startButtonFadesToTheSceneOnlyWhenClicked()
    {
        DemoScript demo = new GameObject("Demo").AddComponent<DemoScript>();
        demo.scene = "LevelMenu";
        EngineHost.Step(0.1f);

        // A click at x 150 is expected to miss the start button: 1.1 s later the scene is
        // unchanged.
        EngineHost.Click(new Vector2(150, 10));
        EngineHost.Step(0.1f);
        EngineHost.Step(1);
        Assert.NotEqual("LevelMenu", SceneManager.GetActiveScene().name);

        // A click at x 50 starts the fade. At 0.35 s after the click the scene is still the old
        // one; by 0.6 s it is LevelMenu.
        EngineHost.Click(new Vector2(50, 10));
        EngineHost.Step(0.1f);
        EngineHost.Step(0.25f);
        Assert.NotEqual("LevelMenu", SceneManager.GetActiveScene().name);
        EngineHost.Step(0.25f);
        Assert.Equal("LevelMenu", SceneManager.GetActiveScene().name);
    }
}
