// The SelectMultiItem scene: one button per magic, a mark on the chosen ones, and Back to the lobby.
using UnityEngine;

public static partial class Scenes {
    static readonly string[] Magics = { "dark", "fire", "ice", "lightning", "poison" };

    static void BuildSelectMultiItem() {
        EnsureManagers();
        GameObject root = Kit.Obj("UI Root");
        AddToast(root);

        MagicSelectManager manager = Kit.Add<MagicSelectManager>("SelectMultiItemManager", root);
        // At most three of the five magics can be chosen, stored under the pref selectedMagic.
        manager.maxSelection = 3;
        manager.selectionPrefName = "selectedMagic";

        MagicClickListener click = Kit.Add<MagicClickListener>("ItemClickListener", root);
        // Parallel arrays sized to Magics: slot i holds magic i's button and its selected label,
        // so slot 1 is fire.
        click.targetItem = new GameObject[Magics.Length];
        click.selectedMark = new GameObject[Magics.Length];
        for (int i = 0; i < Magics.Length; i++) {
            GameObject item = Kit.Add<UIButton>(Magics[i], root).gameObject;
            Kit.Label(Magics[i] + "Name", item, Magics[i]);
            click.targetItem[i] = item;
            // The mark is a child of the button, with its own name per magic, such as
            // fireSelected.
            click.selectedMark[i] = Kit.Label(Magics[i] + "Selected", item, "selected").gameObject;
        }

        GameObject goLobby = Kit.Obj("GoLobby", root);
        // Starts inactive, so nothing loads yet. Back only switches it on, and its GoTo targets
        // the lobby.
        goLobby.SetActive(false);
        goLobby.AddComponent<GoTo>().targetScene = GlobalConstants.SCENE_LOBBY;
        Kit.Button("Back", root, () => goLobby.SetActive(true));
    }
}
