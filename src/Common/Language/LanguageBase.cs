/*
 * Serializable data for localized text: each key holds a list of per-language values, and each
 * language can be paired with a font name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Common.Language
{
	public enum Language
	{
		English,
		Gujarati,
		Hindi,
		Marathi,
	}

	[Serializable]
	public struct LanguageElement
	{
		public string key;
		public List<LangValuePair> values;
	}

	[Serializable]
	public struct LangValuePair
	{
		public Language language;
		public string value;
	}

	[Serializable]
	public struct LangFontPair
	{
		public Language language;
		public string fontName;
	}
}
