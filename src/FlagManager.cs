/*
 * Persists game progress to PlayerPrefs as comma-separated strings and restores it into memory or
 * into the camera and item-box managers. Gimmick and hint flags live in two public int arrays.
 * Each save call sets one entry and then rewrites and saves the whole array; each load parses the
 * saved string back over the array, using the array's current contents as the default when no key
 * exists. Camera data is one level number plus four slots of position, angle and field of view.
 * Held items are stored as three parallel lists: box number, item number and image number.
 */
using UnityEngine;
using System;
using System.Globalization;

public class FlagManager : MonoBehaviour {

    public MainCameraManager mainCameraManager;
    public ItemBoxesManager itemBoxesManager;

    private const string FLAG_GIMMICK = "gimmickFlag";
    private const string FLAG_CAMERA = "cameraInfo";
    private const string FLAG_ITEMBOXNO = "itemboxNo";
    private const string FLAG_ITEM = "itemData";
    private const string FLAG_ITEMIMG = "itemDataImage";
    private const string FLAG_HINT = "hintFlag";
    /// <summary>
    /// Each of the four camera slots takes seven floats (position xyz, angle xyz, field of view),
    /// plus one leading int for the current level: 7 × 4 + 1 = 29 values.
    /// </summary>
    private const int COUNT_CAMERADATA = 7 * 4 + 1;

    protected static FlagManager mInstance;
    /// <summary>
    /// The index is the gimmick number. The length, 87, fixes how many entries a saved gimmick
    /// string must hold.
    /// </summary>
    public int[] gimmickFlagNo = new int[87];
    public int[] hintFlagNo = new int[11];

    private FlagManager()
    {
    }


    /// <summary>
    /// Caches the first FlagManager found in the scene. If none exists, it logs, returns null and
    /// searches again on the next access.
    /// </summary>
    public static FlagManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = (FlagManager)FindObjectOfType(typeof(FlagManager));

                if (mInstance == null)
                {
                    Debug.Log("FlagManager err");
                }
            }
            return mInstance;
        }
    }

    //---------------------------------【GimmickFlag】
    public void loadGimmickFlag()
    {
        // The default string is built from the array's current values, so when no key is saved the
        // load leaves the array as it is (all zeros for a fresh array).
        var tempDefaultStr = string.Empty;

        for(int i = 0; i < this.gimmickFlagNo.Length; i ++)
        {
            tempDefaultStr = tempDefaultStr + this.gimmickFlagNo[i] + ",";
        }

        var tempLoadGimmickFlag = PlayerPrefs.GetString(FlagManager.FLAG_GIMMICK,tempDefaultStr);
        // RemoveEmptyEntries drops the empty piece after the trailing comma, so a string of 87
        // values splits into exactly 87 entries.
        var tempLoadStringListArray = tempLoadGimmickFlag.Split(new string[] {","}, System.StringSplitOptions.RemoveEmptyEntries);

        // Parses one entry per array slot. A saved string with fewer entries than the array
        // throws, and extra entries are ignored, so changing the array length affects existing
        // saves.
        for (int i = 0; i < this.gimmickFlagNo.Length; i ++)
        {
            this.gimmickFlagNo[i] = int.Parse(tempLoadStringListArray[i]);
        }

    }

    public void saveGimmickFlag(int _gimmickNo, int _flagNo)
    {
        var tempSaveStr = string.Empty;

        // The index must lie inside the array. The whole array is then written out; for example,
        // saveGimmickFlag(0, 1) on a fresh array produces "1,0,0,...," with 87 values.
        this.gimmickFlagNo[_gimmickNo] = _flagNo;

        for (int i = 0; i < gimmickFlagNo.Length; i++)
        {
            tempSaveStr = tempSaveStr + this.gimmickFlagNo[i] + ",";
        }

        PlayerPrefs.SetString(FlagManager.FLAG_GIMMICK, tempSaveStr);
        // Every call saves to storage at once, so several flag changes in a row each trigger a
        // separate save.
        PlayerPrefs.Save();
    }
    //---------------------------------【HintFlag】
    public void loadHintFlag()
    {
        // Same scheme as the gimmick flags, applied to the 11-entry hint array.
        var tempDefaultStr = string.Empty;

        for (int i = 0; i < this.hintFlagNo.Length; i++)
        {
            tempDefaultStr = tempDefaultStr + this.hintFlagNo[i] + ",";
        }

        var tempLoadHintFlag = PlayerPrefs.GetString(FlagManager.FLAG_HINT, tempDefaultStr);
        var tempLoadStringListArray = tempLoadHintFlag.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < this.hintFlagNo.Length; i++)
        {
            this.hintFlagNo[i] = int.Parse(tempLoadStringListArray[i]);
        }

    }

    public void saveHintFlag(int _hintNo, int _flagNo)
    {
        var tempSaveStr = string.Empty;

        this.hintFlagNo[_hintNo] = _flagNo;

        for (int i = 0; i < hintFlagNo.Length; i++)
        {
            tempSaveStr = tempSaveStr + this.hintFlagNo[i] + ",";
        }

        PlayerPrefs.SetString(FlagManager.FLAG_HINT, tempSaveStr);
        PlayerPrefs.Save();
    }
    //---------------------------------【CameraPosFlag】
    public void loadCameraPosFlag()
    {
        var tempDefaultStr = string.Empty;

        // The default is 29 zeros, which gives camera level 0 and four all-zero camera slots.
        for (int i = 0; i < COUNT_CAMERADATA; i ++)
        {
            tempDefaultStr = tempDefaultStr + 0 + ",";
        }
        var tempLoffCameraPosFlag = PlayerPrefs.GetString(FlagManager.FLAG_CAMERA, tempDefaultStr);
        var tempLoadStringListArray = tempLoffCameraPosFlag.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);

        int tempLoadCameraPosLevel;
        float[] tempLoadData = new float[COUNT_CAMERADATA - 1];

        // Entry 0 is the camera level, and it is passed on before the 28 float entries are read.
        tempLoadCameraPosLevel = int.Parse(tempLoadStringListArray[0]);
        mainCameraManager.setCurrentCameraPosLevel(tempLoadCameraPosLevel);

        for (int i = 1; i < tempLoadStringListArray.Length; i ++)
        {
            // Parsed with the invariant culture, matching how saveCameraPosFlag writes the values.
            tempLoadData[i - 1] = float.Parse(tempLoadStringListArray[i], CultureInfo.InvariantCulture);
        } 
        Vector3[] tempLoadPos = new Vector3[4];
        Vector3[] tempLoadAngle = new Vector3[4];
        float[] tempLoadFOV = new float[4];
        // Slot i reads its seven values starting at offset i*7. For example, slot 2 takes its
        // position from tempLoadData entries 14–16, its angles from 17–19 and its field of view
        // from 20.
        for (int i = 0; i < 4; i ++)
        {
            tempLoadPos[i] = new Vector3(tempLoadData[i * 7], tempLoadData[i * 7 + 1], tempLoadData[i * 7 + 2]);
            tempLoadAngle[i] = new Vector3(tempLoadData[i * 7 + 3], tempLoadData[i * 7 + 4], tempLoadData[i * 7 + 5]);
            tempLoadFOV[i] = tempLoadData[i * 7 + 6];

            mainCameraManager.setCameraInfo(tempLoadPos[i], tempLoadAngle[i], tempLoadFOV[i], i);
        }
    }

    public void saveCameraPosFlag(Vector3[] _cameraPos, Vector3[] _cameraAngles, float[] _cameraFOV, int _cameraPosLevel)
    {
        var tempSaveStr = string.Empty;

        // The level goes first so that loading can read it as entry 0.
        tempSaveStr = tempSaveStr + _cameraPosLevel + ",";

        // Writes one group of seven values per element of _cameraPos, so the angle and FOV arrays
        // must be at least as long. Loading expects four groups, 29 values in all.
        for (int i = 0; i < _cameraPos.Length; i++)
        {
            // Floats are written in the invariant culture, so a locale that uses a decimal comma
            // neither breaks the comma split nor float.Parse on load.
            tempSaveStr = tempSaveStr + _cameraPos[i].x.ToString(CultureInfo.InvariantCulture) + ",";
            tempSaveStr = tempSaveStr + _cameraPos[i].y.ToString(CultureInfo.InvariantCulture) + ",";
            tempSaveStr = tempSaveStr + _cameraPos[i].z.ToString(CultureInfo.InvariantCulture) + ",";

            tempSaveStr = tempSaveStr + _cameraAngles[i].x.ToString(CultureInfo.InvariantCulture) + ",";
            tempSaveStr = tempSaveStr + _cameraAngles[i].y.ToString(CultureInfo.InvariantCulture) + ",";
            tempSaveStr = tempSaveStr + _cameraAngles[i].z.ToString(CultureInfo.InvariantCulture) + ",";

            tempSaveStr = tempSaveStr + _cameraFOV[i].ToString(CultureInfo.InvariantCulture) + ",";
        }

        PlayerPrefs.SetString(FlagManager.FLAG_CAMERA, tempSaveStr);
        PlayerPrefs.Save();
    }

    //---------------------------------【ItemDataFlag】
    public void loadItemDataFlag()
    {
        // With empty defaults, a missing key returns an empty string, which the check below treats
        // as no saved items.
        var tempItemBoxNoStr = string.Empty;
        var tempItemNoStr = string.Empty;
        var tempItemImageStr = string.Empty;

        var tempLoadItemBoxNoStr = PlayerPrefs.GetString(FlagManager.FLAG_ITEMBOXNO, tempItemBoxNoStr);
        var tempLoadItemNoStr = PlayerPrefs.GetString(FlagManager.FLAG_ITEM, tempItemNoStr);
        var tempLoadItemImageStr = PlayerPrefs.GetString(FlagManager.FLAG_ITEMIMG, tempItemImageStr);

        if (tempLoadItemBoxNoStr != string.Empty)
        {
            var tempLoadStringBoxNoListArray = tempLoadItemBoxNoStr.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            var tempLoadBoxNoData = new int[tempLoadStringBoxNoListArray.Length];

            var tempLoadStringItemNoListArray = tempLoadItemNoStr.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            var tempLoadItemNoData = new int[tempLoadStringItemNoListArray.Length];

            var tempLoadStringItemImgListArray = tempLoadItemImageStr.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            var tempLoadItemImgData = new int[tempLoadStringItemImgListArray.Length];

            // The box-number list sets the count. The item and image lists are read at the same
            // positions, so all three must hold equally many entries, as saveItemDataFlag writes
            // them.
            for (int i = 0; i < tempLoadBoxNoData.Length; i++)
            {
                tempLoadBoxNoData[i] = int.Parse(tempLoadStringBoxNoListArray[i]);
                tempLoadItemNoData[i] = int.Parse(tempLoadStringItemNoListArray[i]);
                tempLoadItemImgData[i] = int.Parse(tempLoadStringItemImgListArray[i]);
            }

            itemBoxesManager.setItemData(tempLoadBoxNoData, tempLoadItemNoData, tempLoadItemImgData);
        }
    }

    public void saveItemDataFlag(System.Collections.Generic.List<ItemBoxController> _itemData)
    {
        var tempSaveItemBoxNoStr = string.Empty;
        var tempSaveItemNoStr = string.Empty;
        var tempSaveItemImgStr = string.Empty;

        // With an empty list, all three keys are saved as empty strings, which loadItemDataFlag
        // reads as no items.
        if (_itemData.Count > 0)
        {
            for (int i = 0; i < _itemData.Count; i++)
            {
                // Entry i of each string comes from the same controller, which keeps the three
                // lists aligned by position.
                tempSaveItemBoxNoStr = tempSaveItemBoxNoStr + _itemData[i].i_box.boxNo + ",";
                tempSaveItemNoStr = tempSaveItemNoStr + _itemData[i].i_box.itemNo + ",";
                tempSaveItemImgStr = tempSaveItemImgStr + _itemData[i].i_box.itemImg + ",";
            }
        }

        PlayerPrefs.SetString(FlagManager.FLAG_ITEMBOXNO, tempSaveItemBoxNoStr);
        PlayerPrefs.SetString(FlagManager.FLAG_ITEM, tempSaveItemNoStr);
        PlayerPrefs.SetString(FlagManager.FLAG_ITEMIMG, tempSaveItemImgStr);
        PlayerPrefs.Save();
    }
}
