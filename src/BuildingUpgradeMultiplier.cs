/*
 * Highlights the chosen building-upgrade multiplier among four buttons by giving the chosen one
 * its selected sprite and the others their normal sprite. Start wires the clicks and restores the
 * saved choice, clicks pass the new index to GameManager, and ResetOnPrestige moves the highlight
 * back to index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingUpgradeMultiplier : MonoBehaviour
{
    int lastSelectedIndex;
    public Button[] selectorBtns = new Button[4];
    public Sprite[] selectedStates = new Sprite[4];
    public Sprite[] normalStates = new Sprite[4];

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < 4; i++)//x1,x10,x100,Max
        {
            // Copies i so that each closure keeps its own index; capturing i directly would make
            // every button pass 4.
            int index = i;
            selectorBtns[i].onClick.AddListener(() => OnSelectorBtn(index));
        }

        // The saved value must be 0–3, or the array lookups throw.
        int savedIndex = DataManager.Instance.GetGameData().n_buildingUpgradeModifier;
        lastSelectedIndex = savedIndex;
        selectorBtns[savedIndex].GetComponent<Image>().sprite = selectedStates[savedIndex];
    }

    void OnSelectorBtn(int index)
    {
        if (index != lastSelectedIndex)
        {
            GameManager.instance.OnClickUpgradeMulti(index);
            selectorBtns[index].GetComponent<Image>().sprite = selectedStates[index];
            // Runs before lastSelectedIndex is overwritten so that the previous button gets its
            // normal sprite back.
            selectorBtns[lastSelectedIndex].GetComponent<Image>().sprite = normalStates[lastSelectedIndex];
            lastSelectedIndex = index;
        }
    }

    public void ResetOnPrestige()
    {
        selectorBtns[lastSelectedIndex].GetComponent<Image>().sprite = normalStates[lastSelectedIndex];
        selectorBtns[0].GetComponent<Image>().sprite = selectedStates[0];
        lastSelectedIndex = 0;
    }
}
