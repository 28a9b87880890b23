/*
 * Exposes a replaceable first-in, first-out queue of FilePath entries.
 */
using System.Collections.Generic;

namespace FenvoNor.Objects.Models.Interfaces
{
    public interface IPathStorage
    {
        Queue<FilePath> Paths { get; set; }
    }
}
