/*
 * Starts with an empty queue, so Paths is not null until a caller assigns another.
 */
using System.Collections.Generic;
using FenvoNor.Objects.Models.Interfaces;

namespace FenvoNor.Objects.Models
{
    public class PathStorage : IPathStorage
    {
        public PathStorage()
        {
            Paths = new Queue<FilePath>();
        }

        public Queue<FilePath> Paths { get; set; }
    }
}
