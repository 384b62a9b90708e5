using UnityEngine;

/// <summary>
/// Hands the shark's animation flags, set by FishAttackBehaviour, to the model's Animator each frame.
/// </summary>
public class My_AnimationHandler : MonoBehaviour
{
    public static bool isAttackTrue;
    public static bool isSmallAttackTrue;
    public static bool isUpTrue;
    public static bool isDownTrue;
    public static bool isDeathTrue;
    Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        anim.SetBool("Attack", isAttackTrue);
        anim.SetBool("SmallAttack", isSmallAttackTrue);
        anim.SetBool("Up", isUpTrue);
        anim.SetBool("Down", isDownTrue);
        anim.SetBool("Death", isDeathTrue);
    }

    public void Death_Animation()
    {
        anim.SetBool("Death", true);
    }
}
