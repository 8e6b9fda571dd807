/*
 * Tests the multi-item selection scene, reading selection state from the screen text written by
 * Player.Screen. Each case starts with no saved values, clicks items to toggle them, and checks
 * which ones read as selected. It also checks that the choice survives a trip to the lobby and
 * that the slots fill up.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SelectMultiItemTests {
    /// <summary>
    /// Returns the path of a temp file that was just deleted, so the start finds no saved values.
    /// </summary>
    static string NewPrefs() {
        string prefs = Path.GetTempFileName();
        File.Delete(prefs);
        return prefs;
    }

    static bool Selected(string item) {
        return Player.Screen().Contains(item + "Selected: selected");
    }

    [Fact]
    public void ClickTogglesAndTheChoiceSurvivesALobbyTrip() {
        Player.Start(NewPrefs(), "SelectMultiItem");
        Player.Wait(0.1f);
        Player.Click("fire");
        Player.Click("ice");
        // Clicking fire a second time unselects it, while ice stays selected.
        Player.Click("fire");
        Assert.False(Selected("fire"));
        Assert.True(Selected("ice"));

        Player.Click("Back");
        Player.Wait(0.5f);
        Assert.Equal("lobby", Engine.sceneName);
        // Coming back through the lobby's Magic button shows the same choice, so the selection
        // outlives the scene change.
        Player.Click("Magic");
        Player.Wait(0.5f);
        Assert.True(Selected("ice"));
        Assert.False(Selected("fire"));
    }

    [Fact]
    public void FullSlotsTakeNoMoreItems() {
        Player.Start(NewPrefs(), "SelectMultiItem");
        Player.Wait(0.1f);
        // Only three items fit. lightning, clicked fourth, is refused, and the list keeps the
        // click order. Unselecting fire frees a slot, so lightning can be taken.
        foreach (string item in new[] { "dark", "fire", "ice", "lightning" }) Player.Click(item);
        Assert.False(Selected("lightning"));
        Assert.Equal(new[] { "dark", "fire", "ice" }, SelectMultiItemManager.instance.getNameOfSelectedItems());

        Player.Click("fire");
        Player.Click("lightning");
        Assert.True(Selected("lightning"));
    }
}
