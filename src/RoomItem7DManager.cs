/*
 * Runs the two attachment points on item 7's dialog model. Gimmick flag 14 records where part 8
 * sits and flag 15 where part 9 sits: 0 detached, 1 point 1, 2 point 2. Start shows the marker
 * meshes for the saved flags, and a point click either attaches the selected combine part, setting
 * its flag and calling itemCombine(7), or, with no combine part, detaches what sits there through
 * itemDismantleSpecify.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomItem7DManager : MonoBehaviour
{
    public ItemBoxesManager itemBoxesManager;
    public ItemManager itemManager;

    public GameObject point1;
    public GameObject point2;
    public GameObject correct8;
    public GameObject wrong8;
    public GameObject correct9;
    public GameObject wrong9;

    void Start(){
        // Part 8 on point 1 with part 9 on point 2 turns off both points' colliders, so no further
        // clicks reach them.
        if(FlagManager.Instance.gimmickFlagNo[14] == 1 && FlagManager.Instance.gimmickFlagNo[15] == 2){
            point1.GetComponent<Collider>().enabled = false;
            point2.GetComponent<Collider>().enabled = false;
        }
        // Markers are set only here: correct8 shows for flag 14 equal to 1, wrong8 for 2, neither
        // for 0.
        switch (FlagManager.Instance.gimmickFlagNo[14]){
            case 0:
            correct8.GetComponent<MeshRenderer>().enabled = false;
            wrong8.GetComponent<MeshRenderer>().enabled = false;
            break;

            case 1:
            correct8.GetComponent<MeshRenderer>().enabled = true;
            wrong8.GetComponent<MeshRenderer>().enabled = false;
            break;

            case 2:
            correct8.GetComponent<MeshRenderer>().enabled = false;
            wrong8.GetComponent<MeshRenderer>().enabled = true;
            break;
        }
        // For part 9 the pairing flips: wrong9 for flag 1, correct9 for flag 2.
        switch (FlagManager.Instance.gimmickFlagNo[15]){
            case 0:
            correct9.GetComponent<MeshRenderer>().enabled = false;
            wrong9.GetComponent<MeshRenderer>().enabled = false;
            break;

            case 1:
            correct9.GetComponent<MeshRenderer>().enabled = false;
            wrong9.GetComponent<MeshRenderer>().enabled = true;
            break;

            case 2:
            correct9.GetComponent<MeshRenderer>().enabled = true;
            wrong9.GetComponent<MeshRenderer>().enabled = false;
            break;
        }
    }

    public void frame1Point1Clicked(){
        Debug.Log("point1 clicked");
        // Every action here needs item 7 as the main selection.
        if(itemBoxesManager.returnSelectedItemNo() == 7){
            if(itemBoxesManager.returnSelectedCombineItemNo() == 8){
                // Part 8 takes point 1 unless part 9 already sits there (flag 15 equal to 1).
                if(FlagManager.Instance.gimmickFlagNo[15] == 2){
                    FlagManager.Instance.saveGimmickFlag(14, 1);
                    itemManager.itemCombine(7);
                }else if(FlagManager.Instance.gimmickFlagNo[15] == 0){
                    FlagManager.Instance.saveGimmickFlag(14, 1);
                    itemManager.itemCombine(7);
                }
            }else if(itemBoxesManager.returnSelectedCombineItemNo() == 9){
                // Part 9 attaches only while part 8 is detached.
                if(FlagManager.Instance.gimmickFlagNo[14] == 0){
                    FlagManager.Instance.saveGimmickFlag(15, 1);
                    itemManager.itemCombine(7);
                }
            }else if(itemBoxesManager.returnSelectedCombineItemNo() == -1){
                // Part 8 comes off point 1 unless part 9 is on point 2; otherwise part 9 comes off
                // if it is here. Example: flags 14=1 and 15=0 reset 14 to 0 and dismantle part 8.
                if(FlagManager.Instance.gimmickFlagNo[14] == 1 && FlagManager.Instance.gimmickFlagNo[15] != 2){
                    FlagManager.Instance.saveGimmickFlag(14, 0);
                    itemManager.itemDismantleSpecify(7, 8, 7);
                }else if(FlagManager.Instance.gimmickFlagNo[15] == 1){
                    FlagManager.Instance.saveGimmickFlag(15, 0);
                    itemManager.itemDismantleSpecify(7, 9, 7);
                }
            }
        }
	}

    public void frame1Point2Clicked(){
        Debug.Log("point2 clicked");
        if(itemBoxesManager.returnSelectedItemNo() == 7){
            if(itemBoxesManager.returnSelectedCombineItemNo() == 8){
                // Part 8 takes point 2 only while part 9 is detached.
                if(FlagManager.Instance.gimmickFlagNo[15] == 0){
                    FlagManager.Instance.saveGimmickFlag(14, 2);
                    itemManager.itemCombine(7);
                }
            }else if(itemBoxesManager.returnSelectedCombineItemNo() == 9){
                if(FlagManager.Instance.gimmickFlagNo[14] == 0){
                    FlagManager.Instance.saveGimmickFlag(15, 2);
                    itemManager.itemCombine(7);
                }
            }else if(itemBoxesManager.returnSelectedCombineItemNo() == -1){
                // Flag value 2 means the part sits on point 2, so that is what gets detached here,
                // part 9 only while part 8 is not on point 1.
                if(FlagManager.Instance.gimmickFlagNo[14] == 2){
                    FlagManager.Instance.saveGimmickFlag(14, 0);
                    itemManager.itemDismantleSpecify(7, 8, 7);
                }else if(FlagManager.Instance.gimmickFlagNo[15] == 2 && FlagManager.Instance.gimmickFlagNo[14] != 1){
                    FlagManager.Instance.saveGimmickFlag(15, 0);
                    itemManager.itemDismantleSpecify(7, 9, 7);
                }
            }
        }
	}
}
