/*
 * Checks that LocManager's tables give texts, sound names, reel sign names and reel probabilities,
 * and that texts follow the language stored in PlayerPrefs at the moment of each call.
 */
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    // The chosen language is a player setting the client runs share, so this runs in their collection.
    [Collection("Client")]
    public class LocManagerTests
    {
        [Fact]
        public void TablesGiveTextsSoundsAndReelsAndFollowTheLanguage()
        {
            // The saved language is read before the test changes it and written back in finally,
            // so it survives a failing assertion.
            string saved = PlayerPrefs.GetString(ConstDefine.PLAYER_PREFS_LANGUAGE, string.Empty);
            LocManager.GetInstance().Init();
            try
            {
                // Only texts carry the language code; sound and reel entries come back without
                // one. The tips text holds two placeholders that string.Format fills with 1 and 2.
                PlayerPrefs.SetString(ConstDefine.PLAYER_PREFS_LANGUAGE, "EN");
                Assert.Equal("EN KEY_NOTICE_TITLE", LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE));
                Assert.Equal("EN EnumFiveDragon_34", LocManager.GetInstance().GetFiveDragonLanguage((EnumFiveDragon)34));
                Assert.Equal("DOMINO_CLICK", LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
                Assert.Equal("Wild", LocManager.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Wild)[0]);
                Assert.Equal(0.5f, LocManager.GetInstance().GetCashcoveReelProbability(ReelType.KEY_REEL1).mProbability0);
                Assert.Equal("EN KEY_EVROLIA_OPEN_ROOM_TIPS 1 2",
                    string.Format(LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, 2));

                // Init is not called again: changing the preference alone changes the next GetText
                // result.
                PlayerPrefs.SetString(ConstDefine.PLAYER_PREFS_LANGUAGE, "TH");
                Assert.Equal("TH KEY_NOTICE_TITLE", LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE));
            }
            finally
            {
                PlayerPrefs.SetString(ConstDefine.PLAYER_PREFS_LANGUAGE, saved);
            }
        }
    }
}
