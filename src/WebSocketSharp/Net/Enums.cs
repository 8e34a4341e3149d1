/*
 * Authentication scheme flags, plus state enums for reading HTTP requests.
 */
using System;

namespace WebSocketSharp.Net {
    /// <summary>
    /// Flag values let schemes combine; for example, Digest | Basic is 9.
    /// </summary>
    [Flags]
    public enum AuthenticationSchemes {
        None = 0,
        Digest = 1,
        Basic = 8,
        Anonymous = 32768
    }

    internal enum InputChunkState {
        None = 0,
        Body = 1,
        BodyFinished = 2,
        Trailer = 3
    }

    internal enum InputState {
        RequestLine = 0,
        Headers = 1
    }

    internal enum LineState {
        None = 0,
        CR = 1,
        LF = 2
    }
}
