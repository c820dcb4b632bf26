// The player's things in the level: ladder, wardrobe, crate, health pickups, flashlight, fall.
// They stand at x -34..-23, from the tower (z -20) north to the flashlight (z 32); the floor's
// west edge (x -40) is the drop into nothing.
using UnityEngine;

public static partial class Scenes
{
    static void BuildPlayerThings(GameObject level)
    {
        // A tower 6 high (more than the player's DamegHold of 4), its ladder on the east face,
        // facing the spawn point.
        Box(At("Tower", null, new Vector3(-32, 3, -20)), new Vector3(4, 6, 4));
        GameObject ladder = At("Ladder", null, new Vector3(-29.5f, 3.5f, -20));
        Box(ladder, new Vector3(1, 7, 1.6f), true);
        ladder.AddComponent<StairVertkl>();

        // The wardrobe: the Hide_Skaf trigger the player steps into, and its own camera.
        GameObject wardrobe = At("Wardrobe", null, new Vector3(-30, 1, -10), "Hide_Skaf");
        Box(wardrobe, new Vector3(2, 2, 2), true);
        Camera hideCam = Local("WardrobeCamera", wardrobe.transform, new Vector3(0, 0.6f, 0)).AddComponent<Camera>();
        hideCam.enabled = false;
        wardrobe.AddComponent<SkafHide>()._hideCamera = hideCam;

        // A table top to crouch under: no room to stand there.
        Box(At("Table", null, new Vector3(-24, 1.2f, -2)), new Vector3(1, 0.2f, 1));

        // A crate to push and a box to carry.
        GameObject crate = At("Crate", null, new Vector3(-30, 0.5f, -2), "Push");
        crate.layer = PushLeer;
        Box(crate, Vector3.one);
        crate.AddComponent<Rigidbody>();
        GameObject box = At("Box", null, new Vector3(-30, 0.3f, 6));
        box.layer = DropDown;
        Box(box, new Vector3(0.6f, 0.6f, 0.6f));
        box.AddComponent<Rigidbody>();
        PlayerItem(box, ChouseMove._DragDrop, -1);

        // The health crystal (a trigger), the health item, the first-aid kit and the flashlight.
        GameObject crystal = At("HealthCrystal", null, new Vector3(-30, 0.5f, 14), "KristalHelthSM");
        Box(crystal, Vector3.one, true);
        crystal.AddComponent<AudioSource>();
        HelthPlussBig big = crystal.AddComponent<HelthPlussBig>();
        big._auCristal = Clip("crystal", 1);
        big._destroyOn = true;
        PlayerItem(At("HealthItem", null, new Vector3(-30, 1, 20)), ChouseMove._HelthPluss, 75)
            ._clipAudio = new[] { Clip("healthTaken", 1), Clip("healthFull", 1) };
        PlayerItem(At("FirstAidKit", null, new Vector3(-30, 1, 26)), ChouseMove.Apteka, 75);
        PlayerItem(At("FlashlightItem", null, new Vector3(-30, 1, 32)), ChouseMove._Fanarik, -1);
    }

    static Item PlayerItem(GameObject go, ChouseMove move, int text)
    {
        if (go.GetComponent<Collider>() == null) Box(go, new Vector3(0.4f, 0.4f, 0.4f));
        go.AddComponent<AudioSource>();
        Item item = go.AddComponent<Item>();
        item._choseMove = move;
        item.TextIndex = text;
        item.TextHelp = -1;
        item._clipAudio = new AudioClip[0];
        return item;
    }
}
