/*
 * Flags enum in which ActiveNotice is 0, the no-flags value, so HasFlag(ActiveNotice) is always
 * true.
 */
using System;

namespace BelviRo
{
    [Flags]
    public enum ViewNoticeType
    {
        ActiveNotice = 0,
        ArhiveNotice = 1,
    }
}
