/*
 * Shows a result badge for one split hand. Zobrazit picks a prefab and message for the Vysledok,
 * creates the badge at vysledokCiel, parents and scales it, then shows the message without sound
 * through its VysledokHry. Skryt destroys the badge from the latest Zobrazit call.
 */
using UnityEngine;
using UnityEngine.UI;



    public class VysledokSplit : MonoBehaviour
    {
        public Transform vysledokCiel;
        public Transform splitLayout;
        GameObject vysledok;
        VysledokHry vysledokHry;
        public GameObject Vyhra;
        public GameObject Remiza;
        public GameObject Bust;
        public GameObject Prehra;
        public float OffsetX;

        public float Scale = 0.8f;
        // Use this for initialization
        void Start()
        {
            // Puts the badge anchor on the split hand's layout at start.
            vysledokCiel.position = splitLayout.position;
        }

        // Update is called once per frame
        void Update()
        {

        }


        public void Zobrazit(Vysledok vys)
        {
            string sprava = string.Empty;
            switch (vys)
            {
                case (Vysledok.vitazstvo):
                    vysledok = Instantiate(Vyhra, vysledokCiel.position, Quaternion.identity);
                    sprava = "PLAYER WINS!";
                    break;

                case (Vysledok.prehra):
                    vysledok = Instantiate(Prehra, vysledokCiel.position, Quaternion.identity);
                    sprava = "DEALER WINS!";
                    break;

                case (Vysledok.bust):
                    vysledok = Instantiate(Bust, vysledokCiel.position, Quaternion.identity);
                    sprava = "BUST!";
                    break;

                case (Vysledok.remiza):
                    vysledok = Instantiate(Remiza, vysledokCiel.position, Quaternion.identity);
                    sprava = "PUSH!";
                    break;

                // A player blackjack reuses the win badge, and a dealer blackjack reuses the loss
                // badge with the same dealer message.
                case (Vysledok.bjHrac):
                    vysledok = Instantiate(Vyhra, vysledokCiel.position, Quaternion.identity);
                    sprava = "BLACKJACK!";
                    break;
                case (Vysledok.bjPc):
                    vysledok = Instantiate(Prehra, vysledokCiel.position, Quaternion.identity);
                    sprava = "DEALER WINS!";
                    break;

                // For nic or insurance no badge is created, so nothing is shown.
                default:
                    return;
            }
            // Once parented to vysledokCiel, the badge follows the anchor, and the scale that
            // follows applies in that local space.
            vysledok.transform.SetParent(vysledokCiel);
            vysledok.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            vysledokHry = vysledok.GetComponent<VysledokHry>();
            // Because ShowBezZvuku is used, the badge's next PrehratZvuk call plays no sound.
            vysledokHry.ShowBezZvuku(sprava);
        }

        public void Skryt()
        {
            Destroy(vysledok);
        }
    }
