using System.Collections.Generic;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;

namespace Tournament
{
    /// <summary>
    /// Scene controller of the tournament lobby: builds TournamentSystem and shows the players of
    /// the current round in the waiting-room seats.
    /// </summary>
    public class TournamentController : Common.BaseEntityController
    {
        public static TournamentController Instance { get; private set; }

        [SerializeField] private Refs refs;
        public List<UITournamentPlayerWaitionRoom> playerSlots;
        public TextMeshProUGUI roundText;
        /// <summary>
        /// Shown until the server starts the countdown, e.g. the tournament start time.
        /// </summary>
        public GameObject waitingForStartPanel;

        public bool IsTournamentStarted { get; private set; }
        public TournamentRound CurrentRound { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        protected override void Start()
        {
            base.Start();

            NetworkEntityService.Singleton.Initialize(contexts);
            AudioService.Singleton.Initialize(refs.sounds, refs.musicAudioSource, refs.soundEffectAudioSource);

            contexts.tournament.SetRefs(refs);
            contexts.network.ReplaceSceneToLoad("Dashboard");

            systems = new TournamentSystem(contexts);
            systems.Initialize();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// The server's round clock is running, so the tournament has started.
        /// </summary>
        public void StartTournamentFlag()
        {
            IsTournamentStarted = true;
            if (waitingForStartPanel != null)
            {
                waitingForStartPanel.SetActive(false);
            }
        }

        /// <summary>
        /// Takes the JSON of the current round (or a list of rounds, the last being current) and
        /// fills the seats; a finished tournament marks its winners.
        /// </summary>
        public void sync_players(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return;

            TournamentRound round;
            try
            {
                if (json.TrimStart().StartsWith("["))
                {
                    List<TournamentRound> rounds = JsonConvert.DeserializeObject<List<TournamentRound>>(json);
                    round = rounds != null && rounds.Count > 0 ? rounds[rounds.Count - 1] : null;
                }
                else
                {
                    round = JsonConvert.DeserializeObject<TournamentRound>(json);
                }
            }
            catch (JsonException e)
            {
                Debug.LogError("sync_players: " + e.Message);
                return;
            }
            if (round == null) return;

            CurrentRound = round;
            List<TournamentPlayer> players = round.players ?? new List<TournamentPlayer>();

            if (roundText != null)
            {
                roundText.text = LocalizeFontManager.Instance.GetStringFor("Round") + " " + round.roundNumber;
            }

            if (playerSlots != null)
            {
                for (int i = 0; i < playerSlots.Count; i++)
                {
                    if (i < players.Count)
                    {
                        playerSlots[i].SetPlayer(players[i]);
                    }
                    else
                    {
                        playerSlots[i].ResetPlayer();
                    }
                }
            }

            if (!round.isGameFinish) return;

            foreach (TournamentPlayer player in players)
            {
                TournamentEntity entity = contexts.tournament.GetEntityWithPlayerId(player.id);
                if (entity != null && entity.isPlayer)
                {
                    entity.isMainWinner = player.winner;
                }
            }

            TournamentEntity gameOver = contexts.tournament.CreateEntity();
            gameOver.isGameOver = true;
            gameOver.isDestroy = true;
        }

        public void OnExitClick()
        {
            contexts.tournament.CreateEntity().AddButtonClick(ButtonType.Exit);
        }
    }
}
