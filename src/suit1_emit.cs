/*
 * Emits 30 particles, then after 0.04 s hits the tree with a power value and, while the tree's
 * height exceeds 3, pops that number up at hitpos.
 */
using UnityEngine;

public class suit1_emit : MonoBehaviour {
    public ParticleSystem particle;
    public Transform hitpos;

	public void emit()
    {
        particle.Emit(30);
        Invoke("hitText", 0.04f);
    }

    void hitText()
    {
        Singleton<Tree>.Instance.hitted(Singleton<Cheolsu>.Instance.power);

        if (Singleton<Tree>.Instance.CurHeight > 3)
        {
            Singleton<popupTextMaker>.Instance.popupText2(hitpos.position, Singleton<Cheolsu>.Instance.power + string.Empty, Color.green);
        }
    }
}
