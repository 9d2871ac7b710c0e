/*
 * Runs a TCP listener on the loopback address that accepts clients one at a time and serves each
 * with asynchronous Begin/End calls. StartListening loops on BeginAccept and waits on allDone
 * until AcceptCallback signals it, so accepts happen in sequence while reads and sends run on
 * callback threads. Each client's ASCII text builds up in its own StateObject, and the text so far
 * goes to a caller-supplied callback after every read. Once the text contains "<EOF>" it is echoed
 * back, and the send callback then shuts down and closes that client's socket.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

// State object for reading client data asynchronously
public class StateObject
{
    // Client  socket.  
    public Socket workSocket = null;
    // Size of receive buffer.  
    public const int BufferSize = 1024;
    // Receive buffer.  
    public byte[] buffer = new byte[BufferSize];
    // Received data string.  
    public StringBuilder sb = new StringBuilder();
}

public class SocketListener
{
    // Thread signal.  
    public ManualResetEvent allDone = new ManualResetEvent(false);
    private int _port;
    /// <summary>
    /// Receives all the text gathered so far after every chunk, not only when the message is
    /// complete. For "ab" followed by "c&lt;EOF&gt;" it is called with "ab" and then with
    /// "abc&lt;EOF&gt;". It runs on the socket callback thread.
    /// </summary>
    public Action<string> ResponseAction;

    public SocketListener(int port, Action<string> responseAction)
    {
        ResponseAction = responseAction;
        _port = port;
    }

    /// <summary>
    /// Runs StartListening on a new task so the caller is not held up by its endless accept loop;
    /// nothing waits on or observes the task.
    /// </summary>
    public void StartListeningAsync()
    {
        Task t = new Task(() =>
        {
            StartListening();
        });
        t.Start();
    }

    /// <summary>
    /// Blocks its thread for as long as the loop runs and returns only after an exception from
    /// Bind, Listen or BeginAccept, which is written to the console.
    /// </summary>
    public void StartListening()
    {
        // Establish the local endpoint for the socket.  
        IPAddress ipAddress = IPAddress.Parse("127.0.0.1");
        IPEndPoint localEndPoint = new IPEndPoint(ipAddress, _port);

        // Create a TCP/IP socket.  
        Socket listener = new Socket(AddressFamily.InterNetwork,
            SocketType.Stream, ProtocolType.Tcp);

        // Bind the socket to the local endpoint and   
        // listen for incoming connections.  
        try
        {
            listener.Bind(localEndPoint);
            // The operating system queues up to 100 pending connections before it refuses further
            // ones.
            listener.Listen(100);

            while (true)
            {
                // Set the event to nonsignaled state.  
                allDone.Reset();

                // Start an asynchronous socket to listen for connections.  
                Console.WriteLine("Waiting for a connection...");
                // The event is reset before BeginAccept, so the wait below ends only when
                // AcceptCallback for this accept sets it.
                listener.BeginAccept(
                   new AsyncCallback(AcceptCallback),
                    listener);

                // Wait until a connection is made before continuing.  
                allDone.WaitOne();
            }

        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
        }

        // Reached only after the try block has failed; the method then waits for console input
        // before it ends.
        Console.WriteLine("\nPress ENTER to continue...");
        Console.Read();

    }

    /// <summary>
    /// Sets allDone first so the loop can post the next accept while this client is being served.
    /// Each client gets a new StateObject, so no two clients share a buffer.
    /// </summary>
    public void AcceptCallback(IAsyncResult ar)
    {
        // Signal the main thread to continue.  
        allDone.Set();

        // Get the socket that handles the client request.  
        Socket listener = (Socket)ar.AsyncState;
        Socket handler = listener.EndAccept(ar);

        // Create the state object.  
        StateObject state = new StateObject();
        state.workSocket = handler;
        // Reads at most 1024 bytes per call, and ReadCallback keeps the chain going.
        handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
            new AsyncCallback(ReadCallback), state);
    }

    public void ReadCallback(IAsyncResult ar)
    {
        String content = String.Empty;

        // Retrieve the state object and the handler socket  
        // from the asynchronous state object.  
        StateObject state = (StateObject)ar.AsyncState;
        Socket handler = state.workSocket;

        // Read data from the client socket.   
        int bytesRead;
        try
        {
            bytesRead = handler.EndReceive(ar);
        }
        catch (SocketException e)
        {
            Console.WriteLine(e.ToString());
            handler.Close();
            return;
        }

        // A read of zero bytes means the client has closed its side; nothing is echoed and no
        // further read is posted.
        if (bytesRead > 0)
        {
            // There  might be more data, so store the data received so far.  
            state.sb.Append(Encoding.ASCII.GetString(
                state.buffer, 0, bytesRead));

            // Check for end-of-file tag. If it is not there, read   
            // more data.  
            content = state.sb.ToString();
            ResponseAction.Invoke(content);
            // The marker is searched for in all the text gathered so far, so it is found even when
            // split across two reads; the echo includes the marker.
            if (content.IndexOf("<EOF>") > -1)
            {
                // All the data has been read from the   
                // client. Display it on the console.  
                Console.WriteLine("Read {0} bytes from socket. \n Data : {1}",
                    content.Length, content);
                // Echo the data back to the client.  
                Send(handler, content);
            }
            else
            {
                // Not all data received. Get more.  
                handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                new AsyncCallback(ReadCallback), state);
            }
        }
        else
        {
            handler.Close();
        }
    }

    /// <summary>
    /// SendCallback closes the socket once the send completes, so the handler must not be used
    /// after Send.
    /// </summary>
    public void Send(Socket handler, String data)
    {
        // Convert the string data to byte data using ASCII encoding.  
        byte[] byteData = Encoding.ASCII.GetBytes(data);

        // Begin sending the data to the remote device.  
        handler.BeginSend(byteData, 0, byteData.Length, 0,
            new AsyncCallback(SendCallback), handler);
    }

    private void SendCallback(IAsyncResult ar)
    {
        try
        {
            // Retrieve the socket from the state object.  
            Socket handler = (Socket)ar.AsyncState;

            // Complete sending the data to the remote device.  
            int bytesSent = handler.EndSend(ar);
            Console.WriteLine("Sent {0} bytes to client.", bytesSent);

            // Each connection carries exactly one message: after the echo both directions are shut
            // down and the socket is released.
            handler.Shutdown(SocketShutdown.Both);
            handler.Close();

        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
        }
    }
}
