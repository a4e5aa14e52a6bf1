using UnityEngine;

public class EscapeItemData
{
    /// <summary>
    /// One catalogue entry: the item number, the bar image path, the names (Japanese, English),
    /// the items it combines with and the items it comes apart into.
    /// </summary>
    [System.Serializable]
    public struct itemData
    {
        public int itemNo;
        public string itemImgBox;
        public string[] itemName;
        public int[] combineData;
        public int[] dismantleResult;
    }
}
