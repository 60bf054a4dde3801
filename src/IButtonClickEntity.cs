/*
 * Add, replace or remove a component whose value can be any enum type.
 */
using System;
public interface IButtonClickEntity
{
    ButtonClickComponent buttonClick { get; }
    bool hasButtonClick { get; }

    void AddButtonClick(Enum newValue);
    void ReplaceButtonClick(Enum newValue);
    void RemoveButtonClick();
}
