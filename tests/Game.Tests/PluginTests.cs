/*
 * Checks the game's use of tweening, localization and the recycling scroll list through the game
 * classes that call them. The Ludo token test builds a bare board and token by hand on EngineHost
 * and steps frames itself. The other two tests start the full Host and drive it with scripts. The
 * helpers at the end build waiting_count pushes, collect the visible list rows, step time in fixed
 * frames, and make a character whose every state is one named sprite. Because of that naming, the
 * current sprite's name tells which animation is playing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ludo.Data;
using UnityEngine;
using UnityEngine.Localization.Settings;
using UnityEngine.U2D;
using UnityEngine.UI;
using Xunit;

// The plug-in replacements (DOTween, Localization, EnhancedScroller) seen through the game code that calls them.
public class PluginTests
{
    [Fact]
    public void LudoTokenWalksSquareBySquareAndSettlesWhenTheSequenceCompletes()
    {
        // Reset leaves an engine with no scene, so everything the TokenView needs is built below.
        EngineHost.Reset();
        GameTypeSelectionDialog.Instance.gameType = "classic";
        var sounds = ScriptableObject.CreateInstance<Sounds>();
        sounds.list = new List<Sound>();
        // The audio service gets an empty sound list and two sources, so sound calls made during
        // the move find it initialized.
        AudioService.Singleton.Initialize(sounds, new GameObject().AddComponent<AudioSource>(), new GameObject().AddComponent<AudioSource>());

        var board = new GameObject("Board").AddComponent<LudoPathManager>();
        // The common path has 52 squares.
        board.commonPath = Enumerable.Range(1, 52).Select(i => new GameObject("Square" + i).transform).ToList();
        // Square i (1-based) sits at x = i, so a token's x equals its square number; for example,
        // square 5 is at (5, 0, 0).
        board.commonPath.ForEach(square => square.position = new Vector3(board.commonPath.IndexOf(square) + 1, 0, 0));
        var tokens = new GameObject("Tokens");
        tokens.AddComponent<TokenSortManager>();
        // The path manager finds token views under this parent.
        board.tokenViews = tokens.transform;
        var token = new GameObject("Token");
        token.transform.SetParent(tokens.transform);
        var look = new GameObject("Look");
        look.transform.SetParent(token.transform);
        look.AddComponent<Image>();
        var animator = look.AddComponent<SpriteAtlasAnimator>();
        animator.SetData(OneFramePerState());
        // The character and colour must match the single entry that OneFramePerState builds (Bat,
        // Red), or no animation states are found.
        animator.SetCharacter("Bat");
        animator.SetColor(Ludo.Data.Color.Red);
        var view = token.AddComponent<TokenView>();
        var image = look.GetComponent<Image>();
        // One short frame lets the components run their startup before the first value arrives.
        EngineHost.Frame(0.02f);

        // The first value places token 0 at position 0; the second moves it from 1 to 5, which
        // starts the walk.
        view.ValueChanged(new Ludo.Token { id = 0, position = 0 }, 0);
        view.ValueChanged(new Ludo.Token { id = 0, position = 5, prevPosition = 1 }, 0);
        // 0.57 s is past the start of the move but short of its end, as the assertions below
        // expect.
        Run(0.3f + 0.27f);
        // AppendCallback(MoveStart) played the move animation; the token is between squares 2 and 5.
        Assert.StartsWith("Move", image.sprite.name);
        // The 2.1 to 4.9 range rejects a token still standing on square 1 or 2, or one already on
        // square 5.
        Assert.InRange(token.transform.position.x, 2.1f, 4.9f);
        // A further second is enough for the whole sequence to finish.
        Run(1f);
        // OnComplete: MoveEnd went back to idle, standing on square 5.
        Assert.Equal(new Vector3(5, 0, 0), token.transform.position);
        Assert.StartsWith("Idle", image.sprite.name);
    }

    // The English branch answers with the key; another language falls back to the key where its table has no entry.
    [Fact]
    public void TextsWithoutATranslationShowTheirKey()
    {
        Firebase.Auth.FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
        // The changer's dropdown must list exactly the available locale names, in the same order.
        var dropdown = UnityEngine.Object.FindObjectOfType<LocalizetionChanger>().dropdown;
        Assert.Equal(LocalizationSettings.AvailableLocales.Locales.Select(l => l.name), dropdown.options.Select(o => o.text));
        Assert.Equal("Ludo", LocalizeFontManager.Instance.GetStringFor("Ludo"));

        // Setting the dropdown to the index whose text contains Hindi switches the locale through
        // the changer.
        Host.Run("set LocalizetionChanger.dropdown " + dropdown.options.FindIndex(o => o.text.Contains("Hindi")));
        Assert.Equal("लूडो", LocalizeFontManager.Instance.GetStringFor("Ludo"));
        // A key missing from the Hindi table comes back unchanged.
        Assert.Equal("No such text", LocalizeFontManager.Instance.GetStringFor("No such text"));
    }

    // Each update rebuilds the list: rows of an earlier update don't linger (EnhancedScroller recycling).
    [Fact]
    public void LiveTablesListShowsTheLatestUpdatesRowsOnly()
    {
        Firebase.Auth.FirebaseAuth.DefaultInstance.SignOut();
        Host.Start();
        Host.LoginAsGuest();
        // FindObjectsOfTypeAll also returns inactive objects; the root screen is picked and
        // activated so its Show can run.
        var screen = Resources.FindObjectsOfTypeAll<OnlinePlayerScreen>().Single(s => s.transform.parent == null);
        screen.gameObject.SetActive(true);
        // The waiting_count rows travel as a JSON string inside JSON, so their quotes are escaped
        // twice here; two rows should give two cells.
        Host.Run("click OnlinePlayerScreen.Show", WaitingCount("{\\\"players\\\":2,\\\"roomFee\\\":10,\\\"count\\\":5},{\\\"players\\\":4,\\\"roomFee\\\":50,\\\"count\\\":12}"), "wait 0.2");
        Assert.Equal(new[] { "10", "50" }, Rows(screen).Select(r => r.money.text));
        Assert.Equal(new[] { "2 Player", "4 Player" }, Rows(screen).Select(r => r.PlayerCount.text));

        // A second push with a single row must leave exactly one cell, not the earlier two plus
        // one.
        Host.Run(WaitingCount("{\\\"players\\\":2,\\\"roomFee\\\":100,\\\"count\\\":1}"), "wait 0.2");
        Assert.Equal(new[] { "100" }, Rows(screen).Select(r => r.money.text));
        Assert.Equal("1", Rows(screen).Single().liveUsers.text);
    }

    static string WaitingCount(string rows)
    {
        // Wraps the comma-separated row objects in an array string under data; for example, one
        // row gives data "[{...}]".
        return "sfs push @ waiting_count {\"data\":\"[" + rows + "]\"}";
    }

    static IEnumerable<OnlinePlayerCellView> Rows(OnlinePlayerScreen screen)
    {
        // GetComponentsInChildren skips inactive objects by default, so cells the scroller has
        // recycled and hidden are not counted.
        return screen.myScroller.GetComponentsInChildren<OnlinePlayerCellView>();
    }

    /// <summary>
    /// Advances the engine in 0.03 s frames until at least the given time has passed; for example,
    /// 1 s runs 34 frames, or 1.02 s.
    /// </summary>
    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.03f)
        {
            EngineHost.Frame(0.03f);
        }
    }

    // A character whose every token state is one frame named after the state.
    static LudoCharacterData OneFramePerState()
    {
        // Each TokenState value gets a one-sprite atlas whose sprite carries the state's name.
        var states = Enum.GetValues(typeof(TokenState)).Cast<TokenState>().Select(state =>
        {
            var atlas = new SpriteAtlas();
            // The texture and rect are 1×1 because only the sprite's name is ever read.
            var frame = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
            frame.name = state.ToString();
            atlas.SetSprites(new[] { frame });
            return new LudoCharacter.AnimationState { tokenState = state, spriteAtlas = atlas };
        }).ToList();
        var data = ScriptableObject.CreateInstance<LudoCharacterData>();
        data.characters = new List<LudoCharacter>
        {
            new LudoCharacter
            {
                characterName = "Bat",
                tokens = new List<LudoCharacter.TokenColor> { new LudoCharacter.TokenColor { color = Ludo.Data.Color.Red, animationStates = states } }
            }
        };
        return data;
    }
}
