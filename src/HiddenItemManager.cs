/*
 * Counts clicks on a hidden object down from hiddenCount and at zero calls onGetHiddenItem, an
 * empty hook for subclasses. Counting is skipped when the isHiddenGet pref was 1 at Awake.
 */
using UnityEngine;

public class HiddenItemManager : MonoBehaviour {
    public int hiddenCount = 10;
    public bool callOnce = true;

    private bool isHiddenGet;
    private bool isCalled;

    void Awake() {
        isHiddenGet = PrefManager.instance.getIntValue("isHiddenGet").Equals(1);
    }

    public void clickHiddenObject() {
        if (!isHiddenGet) {
            hiddenCount--;

            if(hiddenCount <= 0) {
                // With callOnce, the pref is written and the hook runs only on the click reaching
                // zero (the tenth, from 10); otherwise each later click runs the hook.
                if (callOnce) {
                    if (!isCalled) {
                        writeGetHistoryToPref();

                        onGetHiddenItem();
                    }

                    isCalled = true;
                }
                else {
                    onGetHiddenItem();
                }
            }
        }
    }

    private void writeGetHistoryToPref() {
        PrefManager.instance.setIntValue("isHiddenGet", 1);
    }

    protected virtual void onGetHiddenItem() {

    }
}
