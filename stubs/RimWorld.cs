// A plain stand-in for RimWorld and Unity: only what GetFood calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using Verse;
using Verse.Sound;

namespace UnityEngine
{
	public class Texture2D
	{
	}

	public static class Mathf
	{
		public static int Min(int a, int b) => a < b ? a : b;
	}
}

namespace Verse
{
	public class StaticConstructorOnStartup : Attribute
	{
	}

	public static class Log
	{
		public static void Error(string text) => Console.Error.WriteLine(text);
	}

	public static class ContentFinder<T> where T : new()
	{
		/// <summary>
		/// Returns a new empty T for any path, unlike RimWorld, which loads the named resource and
		/// gives null when it is missing.
		/// </summary>
		public static T Get(string itemPath, bool reportFailure) => new T();
	}

	public class ThingDef
	{
		public string defName;
		public Type thingClass, compClass;
		public BuildingProperties building;
	}

	public class BuildingProperties
	{
		public SoundDef soundDispense;
	}

	public struct IntVec3
	{
	}

	public class Thing
	{
		public ThingDef def;
		public int stackCount = 1;
		public IntVec3 Position;
		public ThingComp comp;
		public T TryGetComp<T>() where T : ThingComp => comp as T;
		public Thing SplitOff(int count)
		{
			// Always splits off a new thing and can drive the count negative, unlike RimWorld,
			// which hands back this thing itself once count reaches the stack.
			stackCount -= count;
			return new Thing { def = def, stackCount = count };
		}
	}

	public class ThingComp
	{
	}

	public abstract class Building : Thing
	{
		public virtual IEnumerable<Gizmo> GetGizmos() => new[] { new Gizmo() };
	}

	public static class ThingMaker
	{
		public static Thing MakeThing(ThingDef def)
		{
			Thing thing = (Thing)Activator.CreateInstance(def.thingClass ?? typeof(Thing));
			thing.def = def;
			thing.comp = (ThingComp)Activator.CreateInstance(def.compClass ?? typeof(ThingComp));
			return thing;
		}
	}

	public class Gizmo
	{
	}

	public class Command_Action : Gizmo
	{
		public Texture2D icon;
		public string defaultLabel, defaultDesc;
		public Action action;
		public SoundDef activateSound;
		public int groupKey;
	}
}

namespace Verse.Sound
{
	public class SoundDef
	{
	}

	public static class SoundStarter
	{
		public static void PlayOneShot(this SoundDef soundDef, IntVec3 position)
		{
		}
	}
}

namespace RimWorld
{
	public static class ThingDefOf
	{
		public static ThingDef MealNutrientPaste = Meal("MealNutrientPaste"), MealSimple = Meal("MealSimple"), MealFine = Meal("MealFine"), MealSurvivalPack = Meal("MealSurvivalPack");
		static ThingDef Meal(string defName) => new ThingDef { defName = defName, compClass = typeof(CompIngredients) };
	}

	public class CompIngredients : ThingComp
	{
		public List<ThingDef> ingredients = new List<ThingDef>();
		public void RegisterIngredient(ThingDef def) => ingredients.Add(def);
	}

	public static class SoundDefOf
	{
		public static SoundDef Click = new SoundDef();
	}

	public abstract class Building_NutrientPasteDispenser : Building
	{
		public List<Thing> hopperFeed = new List<Thing>();
		public bool CanDispenseNow => FindFeedInAnyHopper() != null;
		public Thing FindFeedInAnyHopper() => hopperFeed.Find(feed => feed.stackCount > 0);
		public abstract Thing TryDispenseFood();
	}
}
