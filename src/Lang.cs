    /// <summary>
    /// Wraps the text table w, indexed by callers as language, section and entry.
    /// </summary>
    public struct Lang
    {
        public string[,,] w;
    }
