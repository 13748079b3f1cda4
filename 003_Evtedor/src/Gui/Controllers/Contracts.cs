/*
 * Dialog kinds and market categories. MarketType carries SerializableAttribute; its values run
 * from 0 for None to 7 for ClanEconomy, and the trailing comma after the last member is legal C#.
 */
using System;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using lanvetor.evtedor.defData;
using Elravan.Server;
using Evtedor.Social;
using lanvetor;
using lanvetor.evtedor.clanData;
using Evtedor.Chat;
using JsonFx;

namespace Evtedor.Gui.Controllers
{
    public enum SimpleDialogType
    {
        None,
        Ok,
        YesNo,
        Timer
    }

    [System.SerializableAttribute]
    public enum MarketType
    {
        None,
        Premium,
        Economy,
        Defense,
        Support,
        ClanDefense,
        ClanSupport,
        ClanEconomy,
    }
}
