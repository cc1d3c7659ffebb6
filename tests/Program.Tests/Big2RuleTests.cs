using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// CardDataManager's check of a play against the last one on the table (PlayJudgment): the
    /// selected cards of the hand, of the type the selection was judged, must beat the last play.
    /// Cards are the server's codes, block * 16 + rank (rank 1-13); the 2 is the highest rank, then
    /// the ace, and between equal ranks the fourth block is the highest suit, the first the lowest.
    /// </summary>
    [Collection("Client")]
    public class Big2PlayCheckTests
    {
        private const int D = 0, C = 16, H = 32, S = 48; // the four blocks

        private static bool Beats(int[] hand, NC_CardType type, NC_CardType lastType, params int[] last)
        {
            CardDataManager cards = new GameObject("cards").AddComponent<CardDataManager>();
            cards.SetHandCards(new List<int>(hand));
            for (int i = 0; i < hand.Length; i++)
            {
                cards.cardIndex.Add(i);
            }
            cards.handCType = type;
            cards.PlayJudgment(lastType, new List<int>(last));
            return cards.isOutOfLastCard;
        }

        [Theory]
        [InlineData(D + 2, S + 1, true)]
        [InlineData(S + 1, D + 2, false)]
        [InlineData(D + 1, S + 13, true)]
        [InlineData(S + 9, D + 9, true)]
        [InlineData(D + 9, S + 9, false)]
        public void ASingleBeatsALowerRankOrTheSameRankOfALowerSuit(int mine, int last, bool beats)
        {
            Assert.Equal(beats, Beats(new[] { mine }, NC_CardType.single, NC_CardType.single, last));
        }

        [Fact]
        public void APairOfTwosBeatsAPairOfAces()
        {
            Assert.True(Beats(new[] { D + 2, C + 2 }, NC_CardType.pair, NC_CardType.pair, H + 1, S + 1));
            Assert.False(Beats(new[] { H + 1, S + 1 }, NC_CardType.pair, NC_CardType.pair, D + 2, C + 2));
        }

        [Fact]
        public void AHigherFiveCardTypeBeatsALowerOneWhateverItsCards()
        {
            int[] fullHouse = { D + 3, C + 3, H + 3, D + 4, C + 4 };
            int[] flush = { S + 1, S + 5, S + 9, S + 11, S + 13 };
            Assert.True(Beats(fullHouse, NC_CardType.fullHouse, NC_CardType.flush, flush));
            Assert.False(Beats(flush, NC_CardType.flush, NC_CardType.fullHouse, fullHouse));
        }

        [Fact]
        public void AFullHouseIsRankedByItsTriple()
        {
            int[] tensOverThrees = { D + 10, C + 10, H + 10, D + 3, C + 3 };
            int[] ninesOverKings = { D + 9, C + 9, H + 9, D + 13, C + 13 };
            Assert.True(Beats(tensOverThrees, NC_CardType.fullHouse, NC_CardType.fullHouse, ninesOverKings));
            Assert.False(Beats(ninesOverKings, NC_CardType.fullHouse, NC_CardType.fullHouse, tensOverThrees));
        }

        [Fact]
        public void AStraightIsRankedByItsTopCardThenItsSuit()
        {
            int[] toNineInSpades = { D + 5, C + 6, H + 7, D + 8, S + 9 };
            int[] toNineInDiamonds = { C + 5, H + 6, S + 7, C + 8, D + 9 };
            int[] toEight = { D + 4, C + 5, H + 6, S + 7, C + 8 };
            Assert.True(Beats(toNineInSpades, NC_CardType.straight, NC_CardType.straight, toEight));
            Assert.True(Beats(toNineInSpades, NC_CardType.straight, NC_CardType.straight, toNineInDiamonds));
            Assert.False(Beats(toNineInDiamonds, NC_CardType.straight, NC_CardType.straight, toNineInSpades));
        }

        [Fact]
        public void ASelectionOfNoTypeBeatsNothing()
        {
            Assert.False(Beats(new[] { D + 5, C + 9 }, NC_CardType.zero, NC_CardType.single, S + 3));
        }

        [Fact]
        public void AnythingOfATypeLeadsOnAnEmptyTable()
        {
            Assert.True(Beats(new[] { D + 3 }, NC_CardType.single, NC_CardType.zero));
        }

        /// <summary>
        /// The round's first play must hold the card the turn asks for, given in the hand's form
        /// (suit * 100 + rank: 103 is the first block's 3).
        /// </summary>
        [Fact]
        public void TheFirstPlayMustHoldTheCardAskedFor()
        {
            Assert.True(Leads(new[] { D + 3 }, NC_CardType.single, 103));
            Assert.True(Leads(new[] { D + 3, C + 3 }, NC_CardType.pair, 103));
            Assert.False(Leads(new[] { C + 3 }, NC_CardType.single, 103));
            Assert.False(Leads(new[] { D + 4, C + 4 }, NC_CardType.pair, 103));
        }

        /// <summary>
        /// The hint (PromptCard, asked only whether something beats the last play) counts a hand
        /// straight's ace high, and a stored group flush by its highest card.
        /// </summary>
        [Fact]
        public void TheHintFindsAStraightToTheAceAboveOneToTheKing()
        {
            CardDataManager cards = new GameObject("cards").AddComponent<CardDataManager>();
            cards.SetHandCards(new List<int> { D + 10, C + 11, H + 12, D + 13, D + 1 });
            cards.GroupOutType();
            cards.PromptCard(NC_CardType.straight, new List<int> { D + 9, C + 10, H + 11, C + 12, S + 13 }, NC_CardType.straight, true);
            Assert.True(cards.MThanL);
        }

        [Fact]
        public void TheHintFindsAGroupFlushByItsHighestCard()
        {
            CardDataManager cards = new GameObject("cards").AddComponent<CardDataManager>();
            cards.SetHandCards(new List<int>());
            cards.cardGroup.Add(1, new List<int> { 413, 411, 409, 405, 403 });
            cards.PromptCard(NC_CardType.flush, new List<int> { H + 3, H + 5, H + 7, H + 9, H + 12 }, NC_CardType.flush, true);
            Assert.True(cards.MThanL);
        }

        private static bool Leads(int[] hand, NC_CardType type, int mustCard)
        {
            CardDataManager cards = new GameObject("cards").AddComponent<CardDataManager>();
            cards.SetHandCards(new List<int>(hand));
            for (int i = 0; i < hand.Length; i++)
            {
                cards.cardIndex.Add(i);
            }
            cards.handCType = type;
            cards.PlayJudgment(NC_CardType.zero, new List<int>(), mustCard);
            return cards.isOutOfLastCard;
        }
    }
}
