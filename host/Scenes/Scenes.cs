// Registers one scene builder per scene name that the game loads.
using UnityEngine;

public static partial class Scenes {
    public static void RegisterAll() {
        Engine.RegisterScene("start", BuildStart);
        Engine.RegisterScene("lobby", BuildLobby);
        Engine.RegisterScene("InGame", BuildInGame);
        Engine.RegisterScene("bossMode", BuildBossMode);
        Engine.RegisterScene("VerticalScroll", BuildVerticalScroll);
        Engine.RegisterScene("SelectMultiItem", BuildSelectMultiItem);
    }
}
