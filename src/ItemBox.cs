/*
 * Holds one item box's slot index, item number and image number.
 */
using UnityEngine;

public class ItemBox
{
    public struct iBox
    {
        public int boxNo;
        public int itemNo;
        public int itemImg;
    }
}
