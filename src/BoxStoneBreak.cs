/*
 * A breakable block: on Player contact it hides the parent sprite and this trigger, and plays a
 * pooled blue or yellow break effect chosen by checkBlu. It then adds 10 score and destroys the
 * parent after a short upward tween.
 */
using UnityEngine;
using DG.Tweening;

public class BoxStoneBreak : MonoBehaviour
{
    public bool checkBlu;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            transform.parent.GetComponent<SpriteRenderer>().enabled = false;
            // Deactivating this object keeps further triggers from breaking the block again during
            // the 0.2 second tween.
            gameObject.SetActive(false);
            GameObject effect;
            if (checkBlu)
            {
                 effect = PoolObject.instance.GetObject(SpeciesEffect.EffectBreakBlu);
            }
            else
            {
                 effect = PoolObject.instance.GetObject(SpeciesEffect.EffectBreakYellow);
            }
            
            effect.transform.position = transform.position;
            effect.SetActive(true);
            GamePlay.instance.AddScore(10);
            transform.parent.DOMoveY(transform.parent.position.y + 0.15f, 0.2f).OnComplete(() =>
            {
                Destroy(transform.parent.gameObject);
            });
        }
    }
}
