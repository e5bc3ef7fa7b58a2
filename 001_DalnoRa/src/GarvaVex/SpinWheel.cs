using System.Collections;
using System.Collections.Generic;
using DalnoRa.Game.Popups;
using UnityEngine;
using UnityEngine.UI;

namespace GarvaVex
{
    /// <summary>
    /// The wheel of the spin popup: it shows the prizes of SpinWheelSetup in its sectors, turns to a
    /// random one and hands the prize back to the popup (three times the prize for an X3 spin).
    /// </summary>
    public class SpinWheel : MonoBehaviour
    {
        public static SpinWheel Instance;

        /// <summary>
        /// The turning part. Sector i is under the arrow when it is turned by i sectors.
        /// </summary>
        [SerializeField] private Transform wheel;
        /// <summary>
        /// One chunk, prize text and dot a sector, in the order of SpinWheelSetup.rewardItems.
        /// </summary>
        [SerializeField] private List<Image> chunks;
        [SerializeField] private List<Text> rewardTexts;
        [SerializeField] private List<Image> dots;
        [SerializeField] private Image circleBorder;
        [SerializeField] private Image arrow;
        [SerializeField] private float spinTime = 4f;
        [SerializeField] private int fullTurns = 5;

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Puts the skin of the setup's theme on the wheel and the prizes in its sectors.
        /// </summary>
        public void Init()
        {
            var popup = SpinWheelPopup.Instance;
            var skin = (int)SpinWheelSetup.Instance.wheelTheme;
            var items = SpinWheelSetup.Instance.rewardItems;
            for (int i = 0; i < items.Count; i++)
            {
                chunks[i].sprite = popup.chunkSp[skin];
                dots[i].sprite = popup.dotSp[skin];
                rewardTexts[i].text = items[i].rewardQuantity.ToString();
            }
            circleBorder.sprite = popup.circleBorderSp[skin];
            arrow.sprite = popup.arrowSp[skin];
        }

        public void StartSpin(TypeSpin typeSpin)
        {
            StartCoroutine(Spin(typeSpin, Random.Range(0, SpinWheelSetup.Instance.rewardItems.Count)));
        }

        /// <summary>
        /// Turns the wheel by fullTurns and then to the prize's sector, slowing down to the end.
        /// </summary>
        private IEnumerator Spin(TypeSpin typeSpin, int prize)
        {
            var sector = 360f / SpinWheelSetup.Instance.rewardItems.Count;
            var start = wheel.localEulerAngles.z % 360f;
            var end = 360f * fullTurns + prize * sector;
            for (float t = 0; t < spinTime; t += Time.deltaTime)
            {
                var rest = 1f - t / spinTime;
                wheel.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(start, end, 1f - rest * rest * rest));
                yield return null;
            }
            wheel.localEulerAngles = new Vector3(0, 0, prize * sector);

            var coins = SpinWheelSetup.Instance.rewardItems[prize].rewardQuantity;
            if (typeSpin == TypeSpin.X3)
            {
                coins *= 3;
            }
            SpinWheelPopup.Instance.addCoins(coins);
            SpinWheelPopup.Instance.SpinCompleted(typeSpin);
        }
    }
}
