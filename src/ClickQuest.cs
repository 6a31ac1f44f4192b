/*
 * Sets the animator's "complete" flag from one quest's state. It is false only while that state is
 * none. On Start it registers for quest changes and reads the current state. Later notifications
 * re-read the state only while it is still none, so once the quest leaves none, the flag stays
 * true.
 */
using UnityEngine;

public class ClickQuest : MonoBehaviour {
    public string id;
    public Animator ani;
    QuestCenter.qState curstate;

    void Start() {
        Singleton<QuestCenter>.Instance.addOnQuestStateChanged(new callback.callbackVoid(this.OnQuestStateChanged));
        this.curstate = Singleton<QuestCenter>.Instance.getState(this.id);
        if (this.curstate == QuestCenter.qState.none) {
            this.ani.SetBool("complete", false);
        }
        else {
            this.ani.SetBool("complete", true);
        }
    }
    void OnQuestStateChanged() {
        if (this.curstate != QuestCenter.qState.none) return;
        this.curstate = Singleton<QuestCenter>.Instance.getState(this.id);
        if (this.curstate == QuestCenter.qState.none) {
            this.ani.SetBool("complete", false);
        }
        else {
            this.ani.SetBool("complete", true);
        }
    }
}
