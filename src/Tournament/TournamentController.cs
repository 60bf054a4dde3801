/*
 * Unity controller of the tournament lobby. It publishes itself as Instance so that
 * InitializeNetworkSystem can attach it as a listener to each player entity. On Start it wires the
 * network and audio services, stores its refs, then builds and initializes TournamentSystem. Seats
 * are filled in two ways: sync_players overwrites them all in round order, while the listener
 * callbacks update the one seat picked by a player's PlayerPlace.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;

namespace Tournament
{
    /// <summary>
    /// Scene controller of the tournament lobby: builds TournamentSystem and fills the waiting-room
    /// seats from the server's round sync and from the players' variables.
    /// </summary>
    public class TournamentController : Common.BaseEntityController, IPlayerPlaceListener,
        ITournamentPlayerNameListener, ITournamentPlayerProfilePicListener
    {
        /// <summary>
        /// Cleared in OnDestroy only while it still points at this controller, so destroying an
        /// older controller cannot null a newer one.
        /// </summary>
        public static TournamentController Instance { get; private set; }

        [SerializeField] private Refs refs;
        public List<UITournamentPlayerWaitionRoom> playerSlots;
        public TextMeshProUGUI roundText;
        /// <summary>
        /// Shown until the server's round clock runs, e.g. with the tournament start time.
        /// </summary>
        public GameObject waitingForStartPanel;

        private void Awake()
        {
            // Awake runs before Start, so Instance already exists when the systems start creating
            // player entities that take it as a listener.
            Instance = this;
        }

        protected override void Start()
        {
            base.Start();

            NetworkEntityService.Singleton.Initialize(contexts);
            AudioService.Singleton.Initialize(refs.sounds, refs.musicAudioSource, refs.soundEffectAudioSource);

            // Stored before the systems are built, because InitializeNetworkSystem reads
            // noInternetPanel from these refs.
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

        public void StartTournamentFlag()
        {
            waitingForStartPanel.SetActive(false);
        }

        /// <summary>
        /// Takes the JSON of the current round, fills the seats in its player order and, once the
        /// tournament is finished, marks its winners.
        /// </summary>
        public void sync_players(string json)
        {
            TournamentRound round;
            try
            {
                round = JsonConvert.DeserializeObject<TournamentRound>(json);
            }
            catch (JsonException e)
            {
                Debug.LogError("sync_players: " + e.Message);
                return;
            }
            if (round == null) return;

            List<TournamentPlayer> players = round.players ?? new List<TournamentPlayer>();
            // Localized "Round" text plus the number, for example "Round 2".
            roundText.text = LocalizeFontManager.Instance.GetStringFor("Round") + " " + round.roundNumber;

            // Seats are filled by position. With 4 seats and 2 players, seats 0 and 1 get players
            // 0 and 1, and seats 2 and 3 are reset. Players beyond the seat count are not shown,
            // but they are still checked for winners below.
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

            // Winners are marked and a GameOver event is raised only once the round reports the
            // tournament as finished.
            if (!round.isGameFinish) return;

            foreach (TournamentPlayer player in players)
            {
                TournamentEntity entity = contexts.tournament.GetEntityWithPlayerId(player.id);
                if (entity != null && entity.isPlayer)
                {
                    // Only entities still flagged isPlayer are updated. Removed players and ids
                    // without an entity keep their previous winner flag.
                    entity.isMainWinner = player.winner;
                }
            }

            // A one-frame GameOver event: it is created already flagged isDestroy.
            TournamentEntity gameOver = contexts.tournament.CreateEntity();
            gameOver.isGameOver = true;
            gameOver.isDestroy = true;
        }

        /// <summary>
        /// The server's player_index picks the seat; the seat then shows that player.
        /// </summary>
        public void OnPlayerPlace(TournamentEntity entity, int value)
        {
            UITournamentPlayerWaitionRoom seat = Seat(entity);
            if (seat == null) return;
            // Without a PlayerName the name is blanked. The picture is set only if the entity has
            // one.
            seat.playerNameText.text = entity.hasPlayerName ? entity.playerName.value : "";
            if (entity.hasPlayerProfilePic) seat.imgProfilePic.SetImageUrl(entity.playerProfilePic.Value);
        }

        public void OnPlayerName(TournamentEntity entity, string value)
        {
            UITournamentPlayerWaitionRoom seat = Seat(entity);
            if (seat != null) seat.playerNameText.text = value;
        }

        public void OnPlayerProfilePic(TournamentEntity entity, string value)
        {
            UITournamentPlayerWaitionRoom seat = Seat(entity);
            if (seat != null) seat.imgProfilePic.SetImageUrl(value);
        }

        private UITournamentPlayerWaitionRoom Seat(TournamentEntity entity)
        {
            // Returns null when the entity has no PlayerPlace or the place is outside the seat
            // list. For example, place 5 with 4 seats gives null, and the callbacks do nothing.
            if (!entity.hasPlayerPlace) return null;
            int place = entity.playerPlace.value;
            return place >= 0 && place < playerSlots.Count ? playerSlots[place] : null;
        }

        public void OnExitClick()
        {
            // The exit click is passed to the systems as a ButtonClick entity.
            contexts.tournament.CreateEntity().AddButtonClick(ButtonType.Exit);
        }
    }
}
