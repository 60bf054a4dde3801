/*
 * Drives the raise slider. It fills a list of allowed raise amounts from the current bet plus one
 * big blind up to the player's chips in big-blind steps, and the slider value is an index into
 * that list. Confirming stores the picked amount as the selected bet and creates a Raise click;
 * the list is rebuilt whenever the current bet changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Poker
{
    public class RaiseHandler : MonoBehaviour, IAnyCurrentBetListener
    {
        [SerializeField] private GameObject   sliderPanel;
        [SerializeField] private Slider       sliderBet;
        [SerializeField] private TMPro.TextMeshProUGUI txtBetValue;

        /// <summary>
        /// Index-aligned with the slider: slider value n shows and sends _bets[n].
        /// </summary>
        private List<float> _bets = new List<float>();

        private void Start()
        {
            sliderBet.onValueChanged.AddListener(OnValueChange);
            SetupSlider();

            Contexts.sharedInstance.poker.CreateEntity().AddAnyCurrentBetListener(this);
        }

        private void OnValueChange(float value)
        {
            if(value< 0) return;

            if(_bets.Count > value)
            {
                txtBetValue.text = string.Format("{0}", _bets[(int)value]);
            }
        }

        private void SetupSlider()
        {
            PokerContext poker = Contexts.sharedInstance.poker;

            // Without a room entity, current bet or big blind, the old list and slider are left as
            // they were.
            if(!poker.isRoom || !poker.roomEntity.hasCurrentBet || !poker.roomEntity.hasBigBlind)
            {
                return;
            }

            float        bigBlind    = poker.roomEntity.bigBlind.Value;
            float        playerChips = poker.playerSelfEntity.playerChips.value;
            // Example: a current bet of 20, a big blind of 10 and 55 chips give toCall 30 and
            // amounts 30, 40 and 50, so the slider runs 0 to 2. With fewer chips than toCall the
            // list is empty and the maximum becomes -1.
            float        toCall      = poker.roomEntity.currentBet.Value + bigBlind;
            _bets                    = new List<float>();
            txtBetValue.text         = "---";

            for (float i = toCall; i <= playerChips; i += bigBlind)
            {
                _bets.Add(i);
            }

            sliderBet.minValue     = 0;
            sliderBet.maxValue     = _bets.Count-1;
            sliderBet.wholeNumbers = true;
            sliderBet.value        = 0;

            // Shows the first amount, or leaves "---" when the list is empty.
            OnValueChange(0f);
        }

        public void Open()
        {
            sliderPanel.SetActive(true);
        }

        public void Close()
        {
            sliderPanel.SetActive(false);
        }

        public void OnConfirmClick()
        {
            int index = (int)sliderBet.value;

            // If the list is empty, nothing is sent and the panel simply closes (the slider then
            // sits at -1, its maximum).
            if(index >= 0 && _bets.Count > index)
            {
                PokerContext contexts = Contexts.sharedInstance.poker;

                contexts.ReplaceSelectedBet(_bets[index]);
                contexts.CreateEntity().AddButtonClick(ButtonType.Raise);
            }

            Close();
        }

        public void OnPlusClick()
        {
            // Plus and minus keep the index inside 0 to Count-1.
            float i = sliderBet.value + 1;

            if(_bets.Count > i)
            {
                sliderBet.value ++;
            }
        }

        public void OnMinusClick()
        {
            if(sliderBet.value - 1 >= 0)
            {
                sliderBet.value --;
            }
        }

        public void OnAnyCurrentBet(PokerEntity entity, int value)
        {
            SetupSlider();
        }
    }
}
