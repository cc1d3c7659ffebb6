using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The point each bandar seat shows for its hand, on a table built from the game's scene: the
    /// last digit of the dice (DaDu, a double six its own image), of the dominoes' pips (Bandar Q,
    /// ADU Q), of the three cards with pictures as ten (Sakong, three pictures and three aces their
    /// own images).
    /// </summary>
    [Collection("Client")]
    public class BandarRuleTests
    {
        [Theory]
        [InlineData(2, 3, 5)]
        [InlineData(5, 6, 1)]
        [InlineData(4, 6, 0)]
        public void DaDuShowsTheLastDigitOfTheDice(int left, int right, int point)
        {
            UIGame8Player seat = Seat<UIGame8Player>("8", "tab8");
            seat.SetSieveDice(false, left, right);
            Assert.Same(Field<Sprite[]>(seat, "sieveNums")[point], Field<Image>(seat, "sieveNum").sprite);
        }

        [Fact]
        public void DaDuShowsADoubleSixApart()
        {
            UIGame8Player seat = Seat<UIGame8Player>("8", "tab8");
            seat.SetSieveDice(false, 6, 6);
            Assert.True(Field<Image>(seat, "sieveNum").transform.parent.Find("SieveNum66").gameObject.activeSelf);
        }

        [Theory]
        [InlineData(16, 34, 4)]
        [InlineData(0, 55, 0)]
        [InlineData(12, 3, 6)]
        public void BandarQShowsTheLastDigitOfThePips(int first, int second, int point)
        {
            UIGame9Player seat = Seat<UIGame9Player>("9", "tab9");
            seat.UpdateCardNumberNopNum(new[] { first, second });
            Assert.Same(Field<Sprite[]>(seat, "sieveNums")[point], Field<Image>(seat, "sieveNum").sprite);
        }

        [Theory]
        [InlineData(16, 34, 4)]
        [InlineData(66, 45, 1)]
        public void AduQShowsTheLastDigitOfThePips(int first, int second, int point)
        {
            UIGame10Player seat = Seat<UIGame10Player>("10", "tab9");
            seat.CalculateResultSieve(new[] { first, second });
            Assert.Same(Field<Sprite[]>(seat, "sieveNums")[point], Field<Image>(seat, "sieveNum").sprite);
        }

        [Theory]
        // A queen counts ten: 10 + 5 + 1.
        [InlineData(12, 5, 1, 6)]
        // Cards of the second and third suits: 3 + 8 + 9.
        [InlineData(19, 40, 9, 0)]
        public void SakongShowsTheLastDigitOfTheCards(int first, int second, int third, int point)
        {
            UIGame11Player seat = Seat<UIGame11Player>("11", "tab9");
            seat.ShowPoint(new[] { first, second, third });
            if (point == 0)
            {
                Assert.True(Field<Image>(seat, "sieveNum10").gameObject.activeSelf);
            }
            else
            {
                Assert.Same(Field<Sprite[]>(seat, "sieveNums")[point], Field<Image>(seat, "sieveNum").sprite);
            }
        }

        [Theory]
        [InlineData(11, 28, 45, "threeKong")]
        [InlineData(1, 17, 33, "threeA")]
        public void SakongShowsThreePicturesAndThreeAcesApart(int first, int second, int third, string image)
        {
            UIGame11Player seat = Seat<UIGame11Player>("11", "tab9");
            seat.ShowPoint(new[] { first, second, third });
            Assert.True(Field<GameObject>(seat, image).activeSelf);
        }

        /// <summary>
        /// The first seat of the game's table, the scene opened alone (no room entered).
        /// </summary>
        private static T Seat<T>(string scene, string seats)
        {
            PlayerLoop.Reset();
            SceneManager.LoadScene(scene);
            PlayerLoop.RunFrames(1);
            object root = typeof(T).Assembly.GetType("UIGame" + scene + "Root").GetMethod("GetInstance").Invoke(null, null);
            return Field<T[]>(root, seats)[0];
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
