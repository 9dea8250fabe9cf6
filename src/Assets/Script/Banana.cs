/*
 * When the object named Player enters this pickup's trigger, swaps the player from spelling
 * control to movement control, rewrites the on-screen labels and removes the pickup.
 */
using UnityEngine;
using UnityEngine.UI;
public class Banana : MonoBehaviour
{
    public PlayerCtrl script;
    public Spell spellScript;
    private GameObject banana;
    private Text text;
    private Text text0;
    private Text text1;
    private Text text2;
    // Start is called before the first frame update
    void Start()
    {
        // Both components come from the same Player object: the trigger turns PlayerCtrl on and
        // Spell off.
        script = GameObject.Find("Player").GetComponent<PlayerCtrl>();
        spellScript = GameObject.Find("Player").GetComponent<Spell>();
        text = GameObject.Find("Text").GetComponent<Text>();
        banana = gameObject;
        text0 = GameObject.Find("Canvas/Text0").GetComponent<Text>();
        text1 = GameObject.Find("Canvas/Text1").GetComponent<Text>();
        text2 = GameObject.Find("Canvas/Text2").GetComponent<Text>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.name=="Player")
        {
            script.enabled = true;
            spellScript.enabled = false;
            text.text = "使用你学过的教程向右冲刺！";
            text0.text = "GET";
            text1.text = "THE";
            text2.text = "PIPIS";
            // banana is this script's own GameObject, so the whole pickup is destroyed and cannot
            // trigger again.
            Object.Destroy(banana);
        }
    }
}
