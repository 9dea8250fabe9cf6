/*
 * Reads three texts from StreamingAssets and shows one letter of each on labels under the player,
 * with number as the shared index. On a key press, a single-character key that matches none of the
 * three letters steps the player forward by spellInstance and shows the next letters; a key that
 * matches any of them pushes the player back.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
public class Spell : MonoBehaviour
{
    private Text text0;
    private Text text1;
    private Text text2;
    private string[] text;
    private string[] real;
    private int number;
    private string input;
    private string output;
    private Transform player;
    public Vector3 spellInstance;
    public float speed = 1;
    private bool spellRight;
    // Start is called before the first frame update
    void Start()
    {
        text = new string[3];
        real = new string[text.Length];
        player = transform;
        text[0] = File.ReadAllText(Path.Combine(Application.dataPath, "StreamingAssets/text0.txt"));
        text[1] = File.ReadAllText(Path.Combine(Application.dataPath, "StreamingAssets/text1.txt"));
        text[2] = File.ReadAllText(Path.Combine(Application.dataPath, "StreamingAssets/text2.txt"));
        text0 = player.Find("Canvas/Text0").gameObject.GetComponent<Text>();
        text1 = player.Find("Canvas/Text1").gameObject.GetComponent<Text>();
        text2 = player.Find("Canvas/Text2").gameObject.GetComponent<Text>();
        for (int x = 0; x < text.Length; x++)
        {
            // Substring(0, 1) throws on an empty string, so each file must hold at least one
            // character.
            real[x] = text[x].Substring(0, 1);
        }
        text0.text = text[0].Substring(0, 1);
        text1.text = text[1].Substring(0, 1);
        text2.text = text[2].Substring(0, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKeyDown)
        {
            GetKeyDownCode();
            spellRight = IsSpellRight(output, real);
            // Advancing also needs number to stay below every text's last index; MoveTowards moves
            // the player at most speed toward the offset point.
            if (spellRight == true && input.Length == 1 && number < (text[0].Length - 1) && number < (text[1].Length - 1) && number < (text[2].Length - 1))
            {
                number++;
                transform.position = Vector3.MoveTowards(transform.position, transform.position + spellInstance, speed);
                for (int x = 0; x < text.Length; x++)
                {
                    real[x] = text[x].Substring(number, 1);
                }
                text0.text = text[0].Substring(number, 1);
                text1.text = text[1].Substring(number, 1);
                text2.text = text[2].Substring(number, 1);
            }
            else if (spellRight == false)
            {
                transform.position = Vector3.MoveTowards(transform.position, transform.position - spellInstance, speed * 10);
            }
            // With three 4-character texts, number goes 0, 1, 2, 3 and then resets to 0 here,
            // while real and the labels keep the index-3 letters.
            if (number == (text[0].Length - 1) || number == (text[1].Length - 1) || number == (text[2].Length - 1))
            {
                number = 0;
            }
        }
    }
    bool IsSpellRight(string typed, string[] real)
    {
        foreach (var a in real)
        {
            if (typed == a)
            {
                return false;
            }
        }
        return true;
    }
    void GetKeyDownCode()
    {
        foreach (KeyCode item in Enum.GetValues(typeof(KeyCode)))
        {
            // If several keys go down in one frame, the last one in KeyCode order sets input.
            if (Input.GetKeyDown(item))
            {
                input = item.ToString();
                // Longer key names leave output unchanged, so Update judges such a key against the
                // previous one-letter key.
                if (input.Length == 1)
                {
                    output = input.Substring(0, 1);
                }
            }
        }
    }
}
