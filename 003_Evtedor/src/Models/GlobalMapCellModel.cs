using lanvetor.evtedor.gameData;
using UnityEngine;
using lanvetor.evtedor.defData;
using Evtedor.GlobalMap;

namespace Evtedor.Models
{

}
