/*
 * Builds a fixed table of 33 item definitions that other code looks up by item number.
 * initialSetUp fills each slot with its number, a resource path for the item-box image, and a
 * two-entry name array: a Japanese name followed by an English one. A few slots also carry
 * combineData, which lists the item numbers they pair with, or dismantleResult, which lists the
 * item numbers they split into. The table holds no item data until initialSetUp has run, so it
 * must be called before any lookup.
 */
using UnityEngine;

public class EscapeItems : MonoBehaviour {

    /// <summary>
    /// Sized to 33 so that indices 0–32 match the itemNo written into each slot. Adding an item
    /// means enlarging this array as well as adding its entries below.
    /// </summary>
    public EscapeItemData.itemData[] itemInfo = new EscapeItemData.itemData[33];

    public EscapeItems()
    {
    }

    /// <summary>
    /// Each slot's index equals its itemNo, so callers can index itemInfo directly by item number.
    /// combineData and dismantleResult are set only on the slots that assign them below; every
    /// other slot leaves those fields untouched.
    /// </summary>
    public void initialSetUp()
    {
        this.itemInfo[0].itemNo = 0;
        this.itemInfo[0].itemImgBox = "UI/ItemBoxImages/item0";
        this.itemInfo[0].itemName = new string[] { "ボール", "Ball" };
        this.itemInfo[1].itemNo = 1;
        this.itemInfo[1].itemImgBox = "UI/ItemBoxImages/item1";
        // Slots 1, 2 and 3 share the same names and differ only by number and image, so a name
        // never identifies a key; the item number does.
        this.itemInfo[1].itemName = new string[] { "鍵", "Key" };
        this.itemInfo[2].itemNo = 2;
        this.itemInfo[2].itemImgBox = "UI/ItemBoxImages/item2";
        this.itemInfo[2].itemName = new string[] { "鍵", "Key" };
        this.itemInfo[3].itemNo = 3;
        this.itemInfo[3].itemImgBox = "UI/ItemBoxImages/item3";
        this.itemInfo[3].itemName = new string[] { "鍵", "Key" };
        this.itemInfo[4].itemNo = 4;
        this.itemInfo[4].itemImgBox = "UI/ItemBoxImages/item4";
        // Slot 27 carries the same two names as this slot, so two distinct items can show
        // identical text.
        this.itemInfo[4].itemName = new string[] { "ピラミッドの頂点", "Pilamid top" };
        this.itemInfo[5].itemNo = 5;
        this.itemInfo[5].itemImgBox = "UI/ItemBoxImages/item5";
        this.itemInfo[5].itemName = new string[] { "剣のプレート", "Sword panel" };
        this.itemInfo[6].itemNo = 6;
        this.itemInfo[6].itemImgBox = "UI/ItemBoxImages/item6";
        this.itemInfo[6].itemName = new string[] { "盾のパネル", "Shield panel" };
        this.itemInfo[7].itemNo = 7;
        this.itemInfo[7].itemImgBox = "UI/ItemBoxImages/item7";
        // The frame lists both parts, 8 and 9, while each part lists only 7. The pairing is
        // therefore recorded from both sides, whichever item is picked first.
        this.itemInfo[7].combineData = new int[] { 8, 9 };
        this.itemInfo[7].itemName = new string[] { "枠", "Frame" };
        this.itemInfo[8].itemNo = 8;
        this.itemInfo[8].itemImgBox = "UI/ItemBoxImages/item8";
        this.itemInfo[8].combineData = new int[] { 7 };
        this.itemInfo[8].itemName = new string[] { "枠の部品", "Frame parts" };
        this.itemInfo[9].itemNo = 9;
        this.itemInfo[9].itemImgBox = "UI/ItemBoxImages/item9";
        this.itemInfo[9].combineData = new int[] { 7 };
        this.itemInfo[9].itemName = new string[] { "枠の部品", "Frame parts" };
        this.itemInfo[10].itemNo = 10;
        this.itemInfo[10].itemImgBox = "UI/ItemBoxImages/item10";
        this.itemInfo[10].itemName = new string[] { "円柱の部品", "Cylinder parts" };
        this.itemInfo[11].itemNo = 11;
        this.itemInfo[11].itemImgBox = "UI/ItemBoxImages/item11";
        // Base 11 and lens 12 each name the other in combineData, so the pair is recorded from
        // either side.
        this.itemInfo[11].combineData = new int[] { 12 };
        this.itemInfo[11].itemName = new string[] { "拡大鏡の土台", "Magnifying glass base" };
        this.itemInfo[12].itemNo = 12;
        this.itemInfo[12].itemImgBox = "UI/ItemBoxImages/item12";
        this.itemInfo[12].combineData = new int[] { 11 };
        this.itemInfo[12].itemName = new string[] { "拡大鏡のレンズ", "Magnifying glass lense" };
        this.itemInfo[13].itemNo = 13;
        this.itemInfo[13].itemImgBox = "UI/ItemBoxImages/item13";
        this.itemInfo[13].itemName = new string[] { "マイナスドライバー", "Screwdriver" };
        this.itemInfo[14].itemNo = 14;
        this.itemInfo[14].itemImgBox = "UI/ItemBoxImages/item14";
        this.itemInfo[14].itemName = new string[] { "赤い石", "Red stone" };
        this.itemInfo[15].itemNo = 15;
        this.itemInfo[15].itemImgBox = "UI/ItemBoxImages/item15";
        this.itemInfo[15].itemName = new string[] { "緑の石", "Green stone" };
        this.itemInfo[16].itemNo = 16;
        this.itemInfo[16].itemImgBox = "UI/ItemBoxImages/item16";
        this.itemInfo[16].itemName = new string[] { "リング", "Ring" };
        this.itemInfo[17].itemNo = 17;
        this.itemInfo[17].itemImgBox = "UI/ItemBoxImages/item17";
        this.itemInfo[17].itemName = new string[] { "歯車", "Gear" };
        this.itemInfo[18].itemNo = 18;
        this.itemInfo[18].itemImgBox = "UI/ItemBoxImages/item18";
        this.itemInfo[18].itemName = new string[] { "引き出しの取手", "Drawer knob" };
        this.itemInfo[19].itemNo = 19;
        this.itemInfo[19].itemImgBox = "UI/ItemBoxImages/item19";
        this.itemInfo[19].itemName = new string[] { "穴開け機械の部品", "Hole puncher parts" };
        this.itemInfo[20].itemNo = 20;
        this.itemInfo[20].itemImgBox = "UI/ItemBoxImages/item20";
        this.itemInfo[20].itemName = new string[] { "穴開けシート", "Hole puncher sheet" };
        this.itemInfo[21].itemNo = 21;
        this.itemInfo[21].itemImgBox = "UI/ItemBoxImages/item21";
        this.itemInfo[21].itemName = new string[] { "小さなレバー", "Small lever" };
        this.itemInfo[22].itemNo = 22;
        this.itemInfo[22].itemImgBox = "UI/ItemBoxImages/item22";
        this.itemInfo[22].itemName = new string[] { "出口の鍵", "Exit key" };
        this.itemInfo[23].itemNo = 23;
        this.itemInfo[23].itemImgBox = "UI/ItemBoxImages/item23";
        this.itemInfo[23].itemName = new string[] { "剣のパネル", "Sword panel" };
        this.itemInfo[24].itemNo = 24;
        this.itemInfo[24].itemImgBox = "";
        this.itemInfo[24].itemName = new string[] { "ロック部品", "Lock parts" };
        this.itemInfo[25].itemNo = 25;
        this.itemInfo[25].itemImgBox = "UI/ItemBoxImages/item25";
        this.itemInfo[25].itemName = new string[] { "拡大鏡", "Magnifying glass" };
        this.itemInfo[26].itemNo = 26;
        this.itemInfo[26].itemImgBox = "UI/ItemBoxImages/item26";
        // Dismantling item 26 yields items 15 and 16. Both numbers must stay valid indices into
        // this table.
        this.itemInfo[26].dismantleResult = new int[] { 15, 16 };
        this.itemInfo[26].itemName = new string[] { "指輪", "Ring" };
        this.itemInfo[27].itemNo = 27;
        this.itemInfo[27].itemImgBox = "UI/ItemBoxImages/item27";
        this.itemInfo[27].itemName = new string[] { "ピラミッドの頂点", "Pilamid top" };
        this.itemInfo[28].itemNo = 28;
        this.itemInfo[28].itemImgBox = "UI/ItemBoxImages/item28";
        // Dismantling item 28 yields items 5 and 7, each of which has its own slot above.
        this.itemInfo[28].dismantleResult = new int[] { 5, 7 };
        this.itemInfo[28].itemName = new string[] { "パネル", "Panel" };

        this.itemInfo[29].itemNo = 29;
        // From this slot on, the image path number no longer equals the slot index: slot 29 uses
        // item35, and so on up to slot 32 with item38. Paths therefore cannot be derived from
        // itemNo.
        this.itemInfo[29].itemImgBox = "UI/ItemBoxImages/item35";
        this.itemInfo[29].itemName = new string[] { "カード", "Card" };

        this.itemInfo[30].itemNo = 30;
        this.itemInfo[30].itemImgBox = "UI/ItemBoxImages/item36";
        this.itemInfo[30].itemName = new string[] { "カード", "Card" };

        this.itemInfo[31].itemNo = 31;
        this.itemInfo[31].itemImgBox = "UI/ItemBoxImages/item37";
        this.itemInfo[31].itemName = new string[] { "カード", "Card" };

        this.itemInfo[32].itemNo = 32;
        this.itemInfo[32].itemImgBox = "UI/ItemBoxImages/item38";
        this.itemInfo[32].itemName = new string[] { "名刺", "Business card" };
    }
}
