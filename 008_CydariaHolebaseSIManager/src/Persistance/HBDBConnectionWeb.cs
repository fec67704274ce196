/*
 * Implements IDbConnection over a pool of TLS-wrapped TCP sockets to a remote SQL service, not a
 * local database. Commands from CreateCommand hand their queries to SendWebRequest, which borrows
 * a socket and writes a length-prefixed, LZ4-compressed serialized query. It then reads back a
 * length, a status code and an LZ4-compressed payload. Open reads the socket endpoint from
 * configuration, authenticates TLS, sends a Connect operation carrying the current user's token,
 * stores the returned database name and adds the socket to the pool. The pool stack is shared
 * between callers under lockObject, and failed opens are retried after pauses.
 */
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.SDK;
using Cydaria.HoleBASESI.Web.SDK.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Common.Serialization;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using LZ4Sharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    public class HBDBConnectionWeb : IDbConnection
    {
        IDbTransaction _transaction;
        DatabaseConnectionWeb _connectionDetails;

        private Guid _connectionId = Guid.NewGuid();
        /// <summary>
        /// Idle authenticated sockets; the last one pushed is the first reused. Every access goes
        /// through lockObject.
        /// </summary>
        private Stack<SocketConnecton> _connections = new Stack<SocketConnecton>();
        private object lockObject = new object();
        /// <summary>
        /// Counts consecutive failed Open attempts across the RetryOpen recursion and is reset to
        /// zero after a successful open.
        /// </summary>
        private int _connectionRetryCount = 0;

        /// <summary>
        /// With the 10 second pause, a failing Open is tried at most four times (the first try plus
        /// three retries) before HBSocketException is thrown.
        /// </summary>
        private const int MAX_CONNECTION_RETRY_ATTEMPS = 3;
        private const int TIME_BETWEEN_CONNECTION_RETRY = 10000; //10 seconds

        public HBDBConnectionWeb(DatabaseConnectionWeb connection)
        {
            ConnectionDetails = connection;
        }

        #region IDbConnection implementation

        /// <summary>
        /// Not used: connection data comes from ConnectionDetails and configuration, so writes are
        /// ignored.
        /// </summary>
        public string ConnectionString
        {
            get { return string.Empty; }
            set { }
        }

        public int ConnectionTimeout
        {
            get { return 0; }
        }

        /// <summary>
        /// Set by Open to the name the server returns for the Connect operation; ChangeDatabase
        /// leaves it unchanged.
        /// </summary>
        public string Database
        {
            get;
            set;
        }

        /// <summary>
        /// Reports Open as soon as connection details are set, whether or not any socket is live.
        /// </summary>
        public ConnectionState State
        {
            get
            {
                return ConnectionDetails == null ? ConnectionState.Closed : ConnectionState.Open;
            }
        }

        public DatabaseConnectionWeb ConnectionDetails {
            get
            {
                return _connectionDetails;
            }
            private set
            {
                _connectionDetails = value;
            }
        }

        /// <summary>
        /// Transactions are delegated to HBTransaction over this connection.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            return new HBTransaction(this);
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            // The requested isolation level is ignored.
            return BeginTransaction();
        }

        public void ChangeDatabase(string databaseName)
        {

        }

        /// <summary>
        /// Closes only the idle sockets in the stack; sockets borrowed by a caller at that moment
        /// stay open. The next GetConnection then opens a fresh socket.
        /// </summary>
        public void Close()
        {
            lock (lockObject)
            {
                while (_connections.Count > 0)
                {
                    SocketConnecton conn = _connections.Pop();
                    conn.Socket.Close();
                }
            }
        }


        public IDbCommand CreateCommand()
        {
            return new WebAPIDbCommand(this);
        }

        /// <summary>
        /// Create a webapi command that constructs itself from a direct query
        /// </summary>
        /// <param name="query">a populated direct query with sql and parameters</param>
        /// <returns>IDbCommand which is actually a WebAPIDbCommand</returns>
        internal WebAPIDbCommand CreateCommand(DirectSQLQuery query)
        {
            return new WebAPIDbCommand(this, query);
        }

        /// <summary>
        /// Does nothing; pooled sockets stay open until Close is called.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion

        #region custom implementation

        /// <summary>
        /// Derives the header check word only from the payload length. A Random seeded with the
        /// length gives the same first Next value every time within the same runtime, so the check
        /// is reproducible without shared state.
        /// </summary>
        public static int GetSeed(int v)
        {
            Random r = new Random(v);
            return r.Next();
        }

        internal static bool ValidateServerCertificate(
        object sender,
        X509Certificate certificate,
        X509Chain chain,
        SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            // If the certificate names the socket server (see Open) and only its root is not
            // installed here, return true; a certificate for any other name is refused below.
            if (chain.ChainStatus.Length == 1
                && sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors
                && chain.ChainStatus[0].Status == X509ChainStatusFlags.UntrustedRoot
                )
                return true;

            // Any other combination, such as a name mismatch or several chain problems, is logged
            // and rejected, which makes AuthenticateAsClient in Open fail.
            Log.Error("Certificate error: {0}", sslPolicyErrors);

            // Do not allow this client to communicate with unauthenticated servers.
            return false;
        }

        public void Open()
        {
            // The Connect request targets the configured database and carries the current user's
            // token, serialized as JSON, in AdditionalData.
            DirectSQLAPIQuery query = new DirectSQLAPIQuery(Operation.Connect, ConnectionDetails.Database);
            query.AdditionalData = Newtonsoft.Json.JsonConvert.SerializeObject(ServiceLocator.Manager.Token.GetToken(ServiceLocator.Manager.Token.CurrentUsername, ConnectionDetails));

            try
            {
                TcpClient socket = new TcpClient();
                socket = new TcpClient();

                //determine connecton from senvironment / config file
                var socketUrl = ServiceLocator.GlobalConfiguration.GetConfiguration("CLOUD_SOCKET_URL");

                if (socketUrl == null)
                {
                    throw new HBPersistanceException("Couldn't find socket URL in config file. Key : CLOUD_SOCKET_URL");
                }

                // The setting must be exactly "host:port", e.g. "dbhost:9000" splits into
                // ["dbhost", "9000"]; a value with no colon or several colons, such as a bare IPv6
                // address, is rejected.
                var splits = socketUrl.Split(':');

                if (splits.Length != 2)
                {
                    throw new HBPersistanceException("socketURL is in invalid format" + socketUrl);
                }

                int port = 0;

                if (int.TryParse(splits[1], out port) == false)
                {
                    throw new HBPersistanceException("socketURL port number is in invalid format" + socketUrl);
                }

                socket.Connect(splits[0], port);

                var sslStream = new SslStream(
                    socket.GetStream(),
                    true,
                    new RemoteCertificateValidationCallback(ValidateServerCertificate),
                    null
                    );

                // The TLS target name must match the server certificate; ValidateServerCertificate
                // decides which other errors are tolerated.
                sslStream.AuthenticateAsClient("HBSISocket");

                SocketConnecton conn = new SocketConnecton() { Socket = socket, SslStream = sslStream };

                // The Connect exchange uses this new socket directly; because it is connected,
                // SendWebRequest does not borrow another from the pool. The reply payload is a
                // serialized string holding the database name.
                byte[] connectionDetails = SendWebRequest(query, ref conn);

                Database = (string)Serialize.BinaryDeSerialze(connectionDetails);

                // The socket joins the pool only after a successful Connect. PushConnection also
                // drops it if it has disconnected meanwhile.
                PushConnection(conn);
                _connectionRetryCount = 0;
            }
            catch (HttpException ex2)
            {
                if (ex2.httpStatusCode == HttpStatusCode.Unauthorized)
                {
                    //all other exceptions handled gracefully in called methods, but if we had an unauthorised, refresh and try again
                    ServiceLocator.Manager.Token.RefreshTokenAsync(ServiceLocator.Manager.Token.CurrentUsername, ConnectionDetails).Wait();
                }
                // An unauthorized reply refreshes the token before retrying; other HTTP errors
                // retry with the existing token.
                RetryOpen(ex2);
            }
            catch (SocketException ex)
            {
                // Exceptions of other types, such as the configuration errors above or a failed
                // TLS authentication, are not caught here and reach the caller at once.
                Log.Error("Error connecting via socket, " + query.ToString(), ex);
                RetryOpen(ex);
            }
            catch (IOException ex)
            {
                Log.Error("Error connecting via socket, " + query.ToString(), ex);
                RetryOpen(ex);
            }
        }

        /// <summary>
        /// Retries by recursion: each failure sleeps 10 seconds, bumps the shared count and calls
        /// Open again. A permanent failure therefore costs four attempts and about 30 seconds
        /// before HBSocketException wraps the last error.
        /// </summary>
        private void RetryOpen(Exception ex)
        {
            if (_connectionRetryCount >= MAX_CONNECTION_RETRY_ATTEMPS)
            {
                throw new HBSocketException(HBSocketException.SocketExceptionType.ConnectionFailed, "Max number of connection retries exeeded", ex);
            }

            _connectionRetryCount++;
            Log.Information(string.Format("Waiting {0} seconds then, Attempting reconnection. Attempt No : {1}", TIME_BETWEEN_CONNECTION_RETRY / 1000, _connectionRetryCount.ToString()));
            System.Threading.Thread.Sleep(TIME_BETWEEN_CONNECTION_RETRY);
            Open();

        }

        /// <summary>
        /// Borrow, use, return: the socket is pushed back only when the exchange returns normally.
        /// If an error status or socket failure throws, that socket is not returned to the pool.
        /// </summary>
        internal byte[] SendWebRequest(DirectSQLAPIQuery queryData)
        {
            var conn = GetConnection();
            var results = SendWebRequest(queryData, ref conn);
            PushConnection(conn);
            return results;
        }

        private void PushConnection(SocketConnecton conn)
        {
            lock (lockObject)
            {
                // Only still-connected sockets re-enter the pool, so callers can push without
                // checking.
                if (conn.Socket.Connected)
                {
                    _connections.Push(conn);
                }
            }
        }

        private SocketConnecton GetConnection()
        {

            int attempts = 0;
            bool success = false;

            //try and creeate a number of connecitons, if it isn't immediately
            //available try again a few times after a pause, don't allow this process
            //to take more than 50 seconds and then just give up
            while (success == false && attempts <= 10)
            {

                try
                {
                    SocketConnecton conn = null;

                    // Open runs inside this lock and takes the same lock again in PushConnection,
                    // which works because Monitor locks are re-entrant for one thread. Other
                    // threads wait while a connection is being opened.
                    lock (lockObject)
                    {
                        while (_connections.Count == 0)
                        {
                            //create any new connections required
                            Open();
                        }

                        conn = _connections.Pop();

                        //now purge any additional connections
                        while (_connections.Count > 5)
                        {
                            var remove = _connections.Pop();
                            remove.SslStream.Close();
                            remove.Socket.Close();
                        }
                    }

                    success = true;
                    return conn;
                }
                catch (SocketException ex)
                {
                    Log.Error("Error connecting to socket, waiting 5 seconds and trying again. Attempt no:" + (attempts + 1), ex);
                    attempts++;
                    Thread.Sleep(5000);
                }

            }

            throw new HBPersistanceException("Unable to connect to socket");

        }

        private byte[] SendWebRequest(DirectSQLAPIQuery queryData, ref SocketConnecton conn)
        {
            byte[] response = null;

            // Always LZ4-compressed, so the length sent in the header is the compressed size.
            byte[] requestData = Compress(queryData, true);

            if (conn == null || conn.Socket == null || conn.Socket.Connected == false)
            {
                // A missing or disconnected socket is replaced from the pool before anything is
                // written.
                conn = GetConnection();
            }

            byte[] sendData = requestData;

            int seed = GetSeed(sendData.Length);

            byte[] length = BitConverter.GetBytes(sendData.Length);
            byte[] lengthCheck = BitConverter.GetBytes(seed);

            // The header is 8 bytes: the payload length, then GetSeed of that length, both in
            // BitConverter's native byte order. For a 300-byte payload, bytes 0-3 hold 300, bytes
            // 4-7 hold GetSeed(300), and 308 bytes are written in total.
            byte[] sendlength = new byte[sizeof(int) * 2];
            Array.Copy(length, sendlength, sizeof(int));
            Array.Copy(lengthCheck, 0, sendlength, sizeof(int), sizeof(int));

            // tryAgain allows one reconnect-and-resend after an IOException; the second
            // IOException sets fail and ends the loop.
            bool tryAgain = false;

            bool success = false;
            bool fail = false;

            try
            {

                while (!success && !fail)
                {
                    try
                    {
                        conn.SslStream.Write(sendlength, 0, sendlength.Length);
                        conn.SslStream.Write(sendData, 0, sendData.Length);
                        conn.SslStream.Flush();

                        using (MemoryStream ms = new MemoryStream())
                        {
                            int bytesRecieved = 0;     //adds up data to recieved
                            int totalBytes = 0;        //recieved data should match
                            byte[] expectedLength = new byte[sizeof(int)];
                            byte[] returnTypeData = new byte[sizeof(int)];

                            // A read can return fewer bytes than asked, so the 4-byte length
                            // prefix is accumulated until complete; a zero read means the peer
                            // closed the stream.
                            while (bytesRecieved < sizeof(int))
                            {
                                bytesRecieved += conn.SslStream.Read(expectedLength, bytesRecieved, sizeof(int) - bytesRecieved);
                                if (bytesRecieved == 0)
                                {
                                    break;
                                }
                            }

                            if (bytesRecieved == 0)
                            {
                                throw new IOException("Connection dropped");
                            }

                            int expectedResponseLength = BitConverter.ToInt32(expectedLength, 0);
                            bytesRecieved = 0;

                            // The second 4-byte word is the status code: 1 means success and the
                            // negative values checked below carry errors.
                            while (bytesRecieved < sizeof(int))
                            {
                                bytesRecieved += conn.SslStream.Read(returnTypeData, bytesRecieved, sizeof(int) - bytesRecieved);
                                if (bytesRecieved == 0)
                                {
                                    break;
                                }
                            }

                            int statusCode = BitConverter.ToInt32(returnTypeData, 0);

                            byte[] buffer = new byte[expectedResponseLength];
                            // Reads the body in chunks until the announced length is reached,
                            // appending each chunk to ms. A zero-length read mid-body counts as a
                            // dropped connection and takes the reconnect path.
                            while (totalBytes < expectedResponseLength)
                            {
                                bytesRecieved = conn.SslStream.Read(buffer, 0, buffer.Length);
                                if (bytesRecieved == 0)
                                {
                                    throw new IOException("Connection dropped");
                                }
                                totalBytes += bytesRecieved;
                                ms.Write(buffer, 0, bytesRecieved);
                            }
                            buffer = null;

                            // The body is decompressed for every status code, so error payloads
                            // are also LZ4 data holding a serialized object.
                            response = Uncompress(ms.ToArray());
                            success = true;

                            //this is not an ideal way to pass system information about errors but <shrugs> it works
                            //internal errors are always < -1 all errors in the healthcheck start 1xx
                            //Return codes : If any new return codes added make sure all web api clients are updated and the constant is added to HBAPIResult Constants
                            if (statusCode == -1)
                            {
                                // Status -1 carries a serialized SqlException that is rethrown as
                                // is. Like the other error statuses it is not an IOException, so
                                // it is never retried by the loop.
                                var exceptionToThrow = (SqlException)Serialize.BinaryDeSerialze(response);
                                Log.Error("Error executing sql :" + queryData.ToString(), exceptionToThrow);
                                throw exceptionToThrow;
                            }

                            if (statusCode == -2)
                            {
                                var exceptionToThrow = (HBPersistanceException)Serialize.BinaryDeSerialze(response);
                                Log.Error("Error executing sql :" + queryData.ToString(), exceptionToThrow);
                                throw exceptionToThrow;
                            }

                            if (statusCode == -3)
                            {
                                // Status -3 needs no payload; the message is built locally.
                                throw new HBPersistanceException("Cannot execute bulk copy with out an active transaction");
                            }

                            //Get Database called from outside a pooled requests
                            if (statusCode == -4)
                            {
                                var error = (HBPersistanceException)Serialize.BinaryDeSerialze(response);
                                Log.Error("Socket service reported error finding database instance", error);
                                throw error;
                            }

                            if (statusCode == -5)
                            {
                                string error = (string)Serialize.BinaryDeSerialze(response);
                                Log.Error("Error calling Authorisation service : " + error);
                                // Status -5 becomes an HttpException, which Open catches and
                                // retries.
                                throw new HttpException("Error calling Authorisation service : " + error, null);
                            }

                            if (statusCode == -500)
                            {
                                // Status -500 carries any other server-side exception, rethrown as
                                // is.
                                var exceptionToThrow = (Exception)Serialize.BinaryDeSerialze(response);
                                Log.Error("Error executing sql :" + queryData.ToString(), exceptionToThrow);
                                throw exceptionToThrow;
                            }

                            if (statusCode != 1)
                            {
                                // Any status other than 1 and the handled negatives ends the
                                // exchange with HBPersistanceException.
                                throw new HBPersistanceException("Unknown socket response code : " + statusCode.ToString());
                            }
                        }
                    }
                    catch (IOException ex)
                    {
                        //don't try again if we've already tried again
                        if (tryAgain)
                        {
                            // The resend after a reconnect also failed, so the error is wrapped
                            // and raised instead of looping again.
                            Log.Error("Socket connection reconnection failed", ex);
                            fail = true;
                            throw new HBSocketException(HBSocketException.SocketExceptionType.SendFailed, "Socket failing sending data : " + queryData.ToString(), ex);
                        }
                        else
                        {
                            // First failure: all idle pooled sockets are closed, a fresh socket is
                            // obtained (opening a new one when the pool is empty), and the loop
                            // resends the same header and payload.
                            Log.Error("Socket connection dropped, reconnecting");
                            Close();
                            conn = GetConnection();
                            tryAgain = true;
                        }
                    }

                }
            }
            catch (IOException ex)
            {
                // IOExceptions raised outside the inner try, such as while reconnecting in its
                // catch block, end up here as HBSocketException.
                Log.Error("Socket connection reconnection failed", ex);
                throw new HBSocketException(HBSocketException.SocketExceptionType.RevieveFailed, "Socket failing sending data : " + queryData.ToString(), ex);
            }

            return response;
        }

        private byte[] Compress(DirectSQLAPIQuery query, bool compress)
        {

            // Serializes the query with the project binary serializer and rewinds the stream; when
            // compress is true the bytes are then LZ4-compressed.
            var queryStream = Serialize.BinarySerialzeToStream(query);

            queryStream.Position = 0;

            byte[] msgBytes = null;

            if (compress)
            {
                LZ4Compressor compressor = LZ4CompressorFactory.CreateNew();
                msgBytes = compressor.Compress(queryStream.ToArray());
            }
            else
            {
                msgBytes = queryStream.ToArray();
            }

            return msgBytes;
        }

        private byte[] Uncompress(byte[] data)
        {
            // Every response body is treated as LZ4 data, whatever its status code.
            LZ4Decompressor decompressor = LZ4DecompressorFactory.CreateNew();
            return decompressor.Decompress(data);
        }
        #endregion
        /// <summary>
        /// Pairs a TCP client with the TLS stream over it: reads and writes go through SslStream,
        /// while Socket serves the Connected checks and closing.
        /// </summary>
        private class SocketConnecton
        {
            public TcpClient Socket
            {
                get; set;
            }

            public SslStream SslStream
            {
                get; set;
            }
        }
    }

}
