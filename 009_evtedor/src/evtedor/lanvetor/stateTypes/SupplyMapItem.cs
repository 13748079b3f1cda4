/*
 * Builds a map item by passing the raw value to the MapItem base constructor, adding no members of
 * its own.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.stateTypes;


namespace lanvetor.evtedor.gameData {
    public class SupplyMapItem : MapItem, IDispatcher {

        public SupplyMapItem( object value ) : base( value) {
        }

    }
} // evtedor.lanvetor.stateTypes
