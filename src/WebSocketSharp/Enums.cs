/*
 * Enumerations for WebSocket framing and connection state; the Opcode values match the frame codes
 * of RFC 6455, and Fin, Mask and Rsv give single bit values.
 */
namespace WebSocketSharp {
    public enum ByteOrder : byte {
        Little = 0,
        Big = 1
    }

    public enum CompressionMethod : byte {
        None = 0,
        Deflate = 1
    }

    internal enum Fin : byte {
        More = 0,
        Final = 1
    }

    internal enum Mask : byte {
        Unmask = 0,
        Mask = 1
    }

    public enum Opcode : byte {
        Cont = 0,
        Text = 1,
        Binary = 2,
        Close = 8,
        Ping = 9,
        Pong = 10
    }

    internal enum Rsv : byte {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// The order follows a connection's life, from Connecting to Closed.
    /// </summary>
    public enum WebSocketState : ushort {
        Connecting = 0,
        Open = 1,
        Closing = 2,
        Closed = 3
    }
}
