/*
 * Wraps a clan rank (leader, officer, defender, soldier, or None for no membership) and answers
 * permission checks from it. The enum's numeric order is the rank order, and IsUpwards,
 * CanChangeRoleTo, CanRemove and CompareTo all depend on it. Roles come from the server's role
 * string through Create, parsed case-insensitively; a null member gives None. ToString, Localize
 * and GetValues all work with the lowercase enum name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Elravan.Locale;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clan
{
	public struct ClanMemberRole : IMapEditableRestriction, IComparable<ClanMemberRole>
	{
		/// <summary>
		/// A smaller value is a higher rank; None sits far below the ranked values.
		/// </summary>
		private enum Role
		{
			Leader = 0,
			Officer = 1,
			Defender = 2,
			Soldier = 3,

			None = 100
		}

		private readonly Role _role;

		private ClanMemberRole(Role role)
		{
			_role = role;
		}

		/// <summary>
		/// Enum.GetValues yields roles in ascending value order, so the result is Leader, Officer,
		/// Defender, Soldier, with None skipped.
		/// </summary>
		public static ClanMemberRole[] GetValues()
		{
			var values = Enum.GetValues(typeof(Role));
			var list = new List<ClanMemberRole>();
			for (int i = 0; i < values.Length; ++i)
			{
				if (((int)values.GetValue(i)) == ((int) Role.None))
					continue;

				list.Add(Create(values.GetValue(i).ToString().ToLower()));
			}
			
			return list.ToArray();
		}

		public static ClanMemberRole Create(ClanMember member)
		{
			return member != null ? Create(member.role) : new ClanMemberRole(Role.None);
		}

		/// <summary>
		/// Enum.Parse ignores case, so "Officer" and "officer" give the same role; a name matching
		/// no role makes it throw.
		/// </summary>
		public static ClanMemberRole Create(string role)
		{
			return new ClanMemberRole((Role) Enum.Parse(typeof(Role), role, true));
		}

		public bool IsLeader
		{
			get { return _role == Role.Leader; }
		}

		/// <summary>
		/// True only when this role strictly outranks the argument: Officer (1) against Defender
		/// (2) is true, Officer against Officer is false.
		/// </summary>
		public bool IsUpwards(ClanMemberRole role)
		{
			return (int)_role < (int)role._role;
		}

		public bool CanEdit()
		{
			return _role == Role.Leader;
		}

		public bool CanEditCarrierItems()
		{
			return _role == Role.Leader || _role == Role.Officer;
		}

		public bool CanMoveCarrierHeroes(bool isOwnHero)
		{
			return _role == Role.Leader || _role == Role.Officer || (_role == Role.Defender && isOwnHero);
		}

		public bool CanRemoveCarrierHeroes(bool isOwnHero)
		{
			// A leader may remove any hero; every other role, None included, only its own.
			return _role == Role.Leader ? true : isOwnHero;
		}

		public bool CanManageRequests()
		{
			return _role == Role.Leader || _role == Role.Officer;
		}

		public bool CanManageWar()
		{
			return _role == Role.Leader || _role == Role.Officer;
		}

		public bool CanChangeRoleTo(ClanMemberRole memberRole)
		{
			// Since IsUpwards is strict, an officer cannot change another officer or the leader.
			return (_role == Role.Leader || _role == Role.Officer) && IsUpwards(memberRole);
		}

		public bool CanRemove(ClanMemberRole memberRole)
		{
			return (_role == Role.Leader || _role == Role.Officer) && IsUpwards(memberRole);
		}

		public bool CanResearchPerks()
		{
			return _role == Role.Leader || _role == Role.Officer;
		}

		/// <summary>
		/// Lower rank compares as smaller: Leader (0) against Soldier (3) returns 1, so an
		/// ascending sort puts soldiers first and the leader last.
		/// </summary>
		public int CompareTo(ClanMemberRole other)
		{
			if (_role == other._role)
				return 0;

			return _role > other._role? -1 : 1;
		}

		public override string ToString()
		{
			return _role.ToString().ToLower();
		}

		public override bool Equals(object obj)
		{
			return obj != null && _role == ((ClanMemberRole) obj)._role;
		}

		public override int GetHashCode()
		{
			return _role.GetHashCode();
		}

		public string Localize()
		{
			return Locale.TryGet(_role.ToString().ToLower());
		}

		/// <summary>
		/// Only the four ranked roles have a color.
		/// </summary>
		private static readonly Dictionary<Role, Color> _roleColors = new Dictionary<Role, Color>
		{
			{ Role.Leader,		Converter.HexToColor(0xC0FF2A) },
			{ Role.Officer,		Converter.HexToColor(0xFFDE6B) },
			{ Role.Defender,	Converter.HexToColor(0xA6F2FF) },
			{ Role.Soldier,		Converter.HexToColor(0xFFFFFF) },
		};

		public Color Color
		{
			get { return _roleColors[_role]; }
		}

		public static bool operator ==(ClanMemberRole role1, ClanMemberRole role2)
		{
			if ((object) role1 == null)
				return (object) role2 == null || role2.Equals(role1);
			return role1.Equals(role2);
		}

		public static bool operator !=(ClanMemberRole role1, ClanMemberRole role2)
		{
			return !(role1 == role2);
		}
	}
}
