/*
 * Static helpers that turn a string of '1' flags into per-object visibility by index, and set a
 * Text's content.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 按开关串切换一组物体：code 的第 i 位是 '1' 时显示 stubs[i]，否则隐藏（如 "010" 只显示第二个）
/// </summary>
public static class StubUtil
{
    public static void OpenStub(GameObject[] stubs, string code)
    {
        for (int i = 0; i < stubs.Length; i++)
        {
            if (stubs[i] != null)
            {
                stubs[i].SetActive(IsOpen(code, i));
            }
        }
    }

    /// <summary>
    /// 显示开着的，其余的销毁
    /// </summary>
    public static void OpenStubAndDestory(GameObject[] stubs, string code)
    {
        for (int i = 0; i < stubs.Length; i++)
        {
            if (stubs[i] == null)
            {
                continue;
            }
            if (IsOpen(code, i))
            {
                stubs[i].SetActive(true);
            }
            else
            {
                // Closed stubs are destroyed, but their array slots are not cleared.
                Object.Destroy(stubs[i]);
            }
        }
    }

    public static void SetTittle(Text tittle, string content)
    {
        tittle.text = content;
    }

    private static bool IsOpen(string code, int index)
    {
        // A null code or an index past its end counts as closed: with code "1" and three stubs
        // only the first is open.
        return code != null && index < code.Length && code[index] == '1';
    }
}
