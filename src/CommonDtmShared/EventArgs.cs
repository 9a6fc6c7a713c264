/*
 * Declares a delegate with the standard sender-plus-EventArgs handler signature.
 */
using System;

namespace CommonDtmShared
{
    public delegate void OnImportStatusDataChanged(object sender, EventArgs e);
}
