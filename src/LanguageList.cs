/*
 * Editor-created asset storing LangValuePair font entries and LanguageElement entries, with no
 * behaviour of its own.
 */
using System.Collections.Generic;
using Common.Language;
using UnityEngine;

[CreateAssetMenu(fileName = "LanguageList", menuName = "ScriptableObjects/LanguageList", order = 1)]
public class LanguageList : ScriptableObject
{
    public List<LangValuePair> fonts;
    public List<LanguageElement> list;
}
