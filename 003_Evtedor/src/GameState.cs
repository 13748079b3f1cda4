/*
 * Wraps a State value in a cached object, so each state has exactly one GameState. Create looks
 * the state up in a static dictionary and makes the instance on first request, and the Location
 * and GlobalMap shortcuts go through it too. The Is properties sort states into overlapping
 * categories: PeaceCarrierPreview counts as a carrier, a clan place and a preview at once, while
 * OurCarrier is a carrier and a clan place but not a preview.
 */
using System.Collections.Generic;

namespace Evtedor
{
    /// <summary>
    /// What the game shows now: one instance a state, so states compare by reference.
    /// </summary>
    public class GameState
    {
        public enum State
        {
            None,
            Location,
            LocationLoading,
            GlobalMap,
            ClanGlobalMap,
            Fight,
            MapPreview,
            PreviewLoading,
            OurMine,
            OurMineLoading,
            OurCarrier,
            PeaceCarrierPreview,
            ClanWarCarrierPreview,
            ClanWarPlayerBasePreview
        }

        /// <summary>
        /// Filled lazily, with one entry per State that has been requested.
        /// </summary>
        private static readonly Dictionary<State, GameState> _states = new Dictionary<State, GameState>();

        public static GameState Location
        {
            get { return Create(State.Location); }
        }

        public static GameState GlobalMap
        {
            get { return Create(State.GlobalMap); }
        }

        private readonly State _state;

        /// <summary>
        /// Private, so Create is the only way to get an instance, and comparing by reference stays
        /// valid.
        /// </summary>
        private GameState(State state)
        {
            _state = state;
        }

        public static GameState Create(State state)
        {
            GameState gameState;
            if (!_states.TryGetValue(state, out gameState))
            {
                gameState = new GameState(state);
                _states[state] = gameState;
            }
            return gameState;
        }

        public bool IsLocation
        {
            get { return _state == State.Location; }
        }

        /// <summary>
        /// Gives the same answer as IsLocation: both are true only for State.Location.
        /// </summary>
        public bool IsOurLocation
        {
            get { return _state == State.Location; }
        }

        public bool IsGlobalMap
        {
            get { return _state == State.GlobalMap; }
        }

        public bool IsClanGlobalMap
        {
            get { return _state == State.ClanGlobalMap; }
        }

        public bool IsFight
        {
            get { return _state == State.Fight; }
        }

        public bool IsOurMine
        {
            get { return _state == State.OurMine; }
        }

        public bool IsOurCarrier
        {
            get { return _state == State.OurCarrier; }
        }

        public bool IsCarrier
        {
            // OurCarrier and the two carrier previews.
            get { return IsOurCarrier || _state == State.PeaceCarrierPreview || _state == State.ClanWarCarrierPreview; }
        }

        /// <summary>
        /// Clan places: the carriers and a clan war enemy's base.
        /// </summary>
        public bool IsClan
        {
            get { return IsCarrier || _state == State.ClanWarPlayerBasePreview; }
        }

        /// <summary>
        /// Another player's base or carrier, looked at.
        /// </summary>
        public bool IsPreview
        {
            get { return _state == State.MapPreview || _state == State.PeaceCarrierPreview || _state == State.ClanWarCarrierPreview || _state == State.ClanWarPlayerBasePreview; }
        }

        public bool IsEnemyLocation
        {
            // The carrier previews are previews but not enemy locations, so only these two states
            // count.
            get { return _state == State.MapPreview || _state == State.ClanWarPlayerBasePreview; }
        }

        public bool IsLoading
        {
            // Only these three states are loading states; State.None and all the others count as
            // not loading.
            get { return _state == State.LocationLoading || _state == State.OurMineLoading || _state == State.PreviewLoading; }
        }

        public override string ToString()
        {
            // Prints the enum name, e.g. "Fight".
            return _state.ToString();
        }
    }
}
