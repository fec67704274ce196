// Stand-in for the program's web service (its Web API and its authorisation server), which is not
// part of this project. It listens on 127.0.0.1 at a free port (Url), keeps everything in memory and
// answers the routes that part 011, the web SDK, calls: tokens (which expire after
// TokenLifetime), user info and log-out; entities, their counts and queries of their properties;
// documents uploaded in parts, aborted, attached from a temporary document and downloaded; queued
// tasks and their status; group memberships and roles; the lists that AddTo fills (paper sizes,
// log scales, templates, report profiles, transfer mappings, saved searches). A task moves on one
// step each time its status is read (Pending, Running, Completed); an export task leaves a
// document holding the project's entities as JSON, a log report or Quicklog one holding the
// request it was asked with. A Quicklog is run through to its end while the request waits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Cydaria.HoleBASESI.Web.Model;
using Cydaria.HoleBASESI.Web.Model.Documents;
using Cydaria.HoleBASESI.Web.Model.Query;
using Cydaria.HoleBASESI.Web.Model.Query.Searching;
using Cydaria.HoleBASESI.Web.Model.Reporting;
using Cydaria.HoleBASESI.Web.Model.Security;
using Cydaria.HoleBASESI.Web.Model.Transfer;
using Cydaria.HoleBASESI.Web.Model.Validation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TaskStatus = Cydaria.HoleBASESI.Web.Model.TaskStatus;

namespace WebService
{
    public sealed class WebServiceStandIn : IDisposable
    {
        private const string ID = "[0-9a-fA-F-]{36}";
        private const string REFUSED_CREDENTIALS = "Unauthorised. Credentials were not usable.";

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Tuple<string, Regex, bool, Func<Request, Reply>>> _routes = new List<Tuple<string, Regex, bool, Func<Request, Reply>>>();
        private readonly object _lock = new object();

        private readonly Dictionary<string, string[]> _users = new Dictionary<string, string[]>();
        private readonly Dictionary<string, Tuple<string, DateTime>> _accessTokens = new Dictionary<string, Tuple<string, DateTime>>();
        private readonly Dictionary<string, string> _refreshTokens = new Dictionary<string, string>();
        private readonly Dictionary<Guid, Tuple<Guid?, WebEntity>> _entities = new Dictionary<Guid, Tuple<Guid?, WebEntity>>();
        private readonly Dictionary<Guid, Document> _documents = new Dictionary<Guid, Document>();
        private readonly Dictionary<Guid, ServerTask> _tasks = new Dictionary<Guid, ServerTask>();
        private readonly Dictionary<Guid, UserGroup> _userGroups = new Dictionary<Guid, UserGroup>();
        private readonly Dictionary<Guid, List<WebRole>> _groupRoles = new Dictionary<Guid, List<WebRole>>();
        private readonly Dictionary<string, List<JObject>> _lists = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);

        public WebServiceStandIn()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            AddRoutes();
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            Task.Run(ListenAsync);
        }

        /// <summary>
        /// The address of both the Web API and the authorisation server, with no trailing slash.
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// How long an access token issued from now on is accepted.
        /// </summary>
        public TimeSpan TokenLifetime { get; set; } = TimeSpan.FromHours(1);

        /// <summary>
        /// Returns the id that the user is given.
        /// </summary>
        public Guid AddUser(string userName, string password, string customerId)
        {
            var id = Guid.NewGuid();
            lock (_lock)
            {
                _users[userName] = new[] { password, customerId, id.ToString() };
            }

            return id;
        }

        /// <summary>
        /// Adds the item to the list that a GET of this path returns; a GET of the path followed by
        /// an item's Id returns that item.
        /// </summary>
        public void AddTo(string path, object item)
        {
            lock (_lock)
            {
                if (!_lists.ContainsKey(path))
                {
                    _lists[path] = new List<JObject>();
                }

                _lists[path].Add(JObject.FromObject(item));
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void AddRoutes()
        {
            // Authorisation server
            Route("POST", "/connect/token", false, IssueToken);
            Route("GET", "/connect/userinfo", true, r => Json(new Dictionary<string, string> { { Claims.CLAIM_SUBJECT, r.User }, { Claims.CLAIM_CUSTOMER_ID, _users[r.User][1] }, { Claims.CLAIM_USER_ID, _users[r.User][2] } }));
            Route("POST", "/api/licence/logout", true, r =>
            {
                _accessTokens.Remove(r.Token);
                return Status(200);
            });

            // Entities, system level and project level
            Route("POST", "/api/data(/projects/(?<project>" + ID + "))?/entity", true, CreateEntity);
            Route("PUT", "/api/data(/projects/" + ID + ")?/entity/(?<type>[^/]+)/Delete", true, DeleteEntities);
            Route("PUT", "/api/data(/projects/" + ID + ")?/entity/(?<id>" + ID + ")", true, UpdateEntity);
            Route("GET", "/api/statistics/count/projects/(?<project>" + ID + ")/(?<type>[^/]+)", true, r => Json(EntitiesOf(r).Count()));
            Route("POST", "/api/statistics/count/projects/(?<project>" + ID + ")/(?<type>[^/]+)", true,
                r => Json(EntitiesOf(r).Count(e => Matches(r.Read<SearchDefinition>().FilterGroup, e))));
            Route("POST", "/api/query/entity", true, QueryEntities);

            // Documents: the record and its file sent in numbered parts (MD5 checksums in base64)
            Route("POST", "/api/document(/extended)?", true, r =>
            {
                var options = r.Read<DocumentOptions>();
                _documents[options.Id] = new Document { Options = options };
                return Json(new DocumentUploadRequestResponse { Success = true, DocumentId = options.Id });
            });
            Route("GET", "/api/document/(?<id>" + ID + ")/Upload", true, r => Json(new FileTransferResult { Status = Find(r).Parts.Count == 0 }));
            Route("POST", "/api/document/(?<id>" + ID + ")/Upload/(?<part>\\d+)/(?<length>\\d+)", true, r => Json(StorePart(r, Convert.ToBase64String)));
            Route("GET", "/api/document/(?<id>" + ID + ")/Upload/Finalise", true, r => Json(new FileTransferResult { Status = JoinParts(Find(r)) }));
            Route("GET", "/api/document/(?<id>" + ID + ")/Upload/Abort", true, r =>
            {
                Find(r).Parts.Clear();
                return Json(new FileTransferResult { Status = true });
            });
            Route("GET", "/api/document/(?<id>" + ID + ")/AttachTemporary/(?<temporary>" + ID + ")", true, r =>
            {
                Find(r).File = _documents[r.Guid("temporary")].File;
                return Json(new FileTransferResult { Status = true });
            });
            Route("GET", "/api/document/(?<id>" + ID + ")/FileSize", true, r => Json(Find(r).File.LongLength));
            Route("GET", "/api/(transfer/)?documents?/(?<id>" + ID + ")/Download", true, r => Find(r).File == null ? Status(404) : new Reply(200, Find(r).File, "application/octet-stream"));

            // Transfer documents: an upload request, then parts (MD5 checksums in upper-case hex)
            Route("POST", "/api/transfer/documents/upload", true, r =>
            {
                var options = r.Read<DocumentUploadOptions>();
                var id = Guid.NewGuid();
                _documents[id] = new Document { Options = new DocumentOptions { Id = id, Name = options.Name, FileSize = options.Length } };
                return Json(new DocumentUploadRequestResponse { Success = true, DocumentId = id });
            });
            Route("POST", "/api/transfer/documents/(?<id>" + ID + ")/Upload/Initialise", true, r =>
            {
                Find(r).Parts.Clear();
                return Status(200);
            });
            Route("POST", "/api/transfer/documents/(?<id>" + ID + ")/Upload/\\d+/(?<part>\\d+)/(?<length>\\d+)", true,
                r => Json(StorePart(r, hash => BitConverter.ToString(hash).Replace("-", string.Empty))));
            Route("POST", "/api/transfer/documents/(?<id>" + ID + ")/Upload/Finalise", true, r =>
            {
                var document = Find(r);
                return Json(new DocumentFinalisationResult { Stored = JoinParts(document) && document.File.LongLength == document.Options.FileSize });
            });

            // Tasks: queued by these requests, followed through any of the status routes
            Route("POST", "/api/(transfer/projects/(?<project>" + ID + ")/(?<kind>Export|Import)(/.*)?|data/projects/(?<project>" + ID + ")/bulkupdate"
                + "|configuration/(packs/" + ID + "/clone|projects/" + ID + "/clone|import)|reporting/(?<kind>LogReports))", true,
                r => Json(new QueuedTaskResponse { TaskId = Queue(r).Id, RecommendedPollingInterval = 1000 }));
            Route("POST", "/api/reporting/(?<kind>QuickLog)", true, r =>
            {
                var task = Queue(r);
                while (task.Status != TaskStatus.Completed)
                {
                    Advance(task);
                }

                return Json(new QuicklogDocumentResponse { Generated = task.Document.HasValue, Document = task.Document });
            });
            Route("GET", "/api/task/(?<id>" + ID + ")/Status", true, r =>
            {
                var task = Advance(FindTask(r));
                return Json(new TaskStatusResponse { Status = task.Status, Progress = task.Progress });
            });
            Route("GET", "/api/task/(?<id>" + ID + ")/Cancel", true, r =>
            {
                var task = FindTask(r);
                if (task.Status == TaskStatus.Pending || task.Status == TaskStatus.Running)
                {
                    task.Status = TaskStatus.Cancelling;
                }

                return Status(200);
            });
            Route("GET", "/api/(transfer/projects/" + ID + "/Export/(?<id>" + ID + ")|transfer/projects/" + ID + "/Import(/PLog)?/(?<id>" + ID + ")/Report"
                + "|data/projects/" + ID + "/bulkupdate/(?<id>" + ID + ")|configuration/packs/create/(?<id>" + ID + ")|reporting/LogReports/(?<id>" + ID + "))", true, r =>
            {
                var task = Advance(FindTask(r));
                var response = new ValidationStatusResponse { Errors = task.Errors };
                response.Details["Status"] = task.Status.ToString();
                response.Details["Progress"] = task.Progress;
                if (task.Document.HasValue)
                {
                    response.Details["Document"] = task.Document.Value;
                }

                return Json(response);
            });

            // Group memberships, at system level or within projects (a refused change answers with
            // the validation errors), and the roles of groups
            Route("POST", "/api/security(?<projects>/projects)?/usergroups", true, r =>
            {
                foreach (var link in ReadLinks(r))
                {
                    _userGroups[link.Id] = link;
                }

                return Status(200);
            });
            Route("PUT", "/api/security(?<projects>/projects)?/usergroups", true, r => ChangeHeld(ReadLinks(r), l => _userGroups[l.Id] = l));
            Route("PUT", "/api/security(?<projects>/projects)?/usergroups/Delete", true, r => ChangeHeld(ReadLinks(r), l => _userGroups.Remove(l.Id)));
            Route("PUT", "/api/security/users/(?<user>" + ID + ")/usergroups/Delete", true,
                r => ChangeHeld(_userGroups.Values.Where(l => l.User == r.Guid("user") && !(l is UserGroupProject)).ToList(), l => _userGroups.Remove(l.Id)));
            Route("PUT", "/api/security/projects/(?<project>" + ID + ")/users/(?<user>" + ID + ")/usergroup/(?<group>" + ID + ")", true, r =>
            {
                var link = _userGroups.Values.OfType<UserGroupProject>().FirstOrDefault(l => l.Project == r.Guid("project") && l.User == r.Guid("user"));
                if (link == null)
                {
                    return Refuse(new ValidationResponseEntry { Property = "User", Value = r.Guid("user"), Message = "The user is in no group of project " + r.Guid("project") });
                }

                link.Group = r.Guid("group");
                return Status(200);
            });
            Route("PUT", "/api/security/groups/(?<group>" + ID + ")/Delete", true, r =>
            {
                _groupRoles.Remove(r.Guid("group"));
                return ChangeHeld(_userGroups.Values.Where(l => l.Group == r.Guid("group")).ToList(), l => _userGroups.Remove(l.Id));
            });
            Route("PUT", "/api/security/groups/(?<group>" + ID + ")/roles", true, r =>
            {
                _groupRoles[r.Guid("group")] = r.Read<List<WebRole>>();
                return Status(200);
            });

            // The lists that AddTo fills, and a saved search by its id
            Route("GET", "/api/(configuration/(system/(PaperSizes|LogScales)|projects/" + ID + "/(Templates/BoreholeLogs|LogReports/Profiles|TransferMappings/Export))"
                + "|query/projects/" + ID + "/SavedSearches)", true, r => Json(_lists.ContainsKey(r.Path) ? _lists[r.Path] : new List<JObject>()));
            Route("GET", "(?<list>/api/query/projects/" + ID + "/SavedSearches)/(?<id>" + ID + ")", true, r =>
            {
                var item = _lists.ContainsKey(r.Match.Groups["list"].Value) ? _lists[r.Match.Groups["list"].Value].FirstOrDefault(i => (Guid)i["Id"] == r.Guid("id")) : null;
                return item == null ? Status(404) : Json(item);
            });
        }

        private void Route(string method, string pattern, bool signedIn, Func<Request, Reply> handler)
        {
            _routes.Add(Tuple.Create(method, new Regex("^" + pattern + "$", RegexOptions.IgnoreCase), signedIn, handler));
        }

        private Reply IssueToken(Request request)
        {
            var form = Encoding.UTF8.GetString(request.Body).Split('&').Select(pair => pair.Split('='))
                .ToDictionary(pair => WebUtility.UrlDecode(pair[0]), pair => WebUtility.UrlDecode(pair.Length > 1 ? pair[1] : string.Empty));
            string user = null;
            string refreshToken;
            string[] account;
            if (form["grant_type"] == "password" && _users.TryGetValue(form["username"], out account)
                && account[0] == form["password"] && account[1] == form["customer_id"])
            {
                user = form["username"];
            }
            else if (form["grant_type"] == "refresh_token" && _refreshTokens.TryGetValue(form["refresh_token"], out user))
            {
                _refreshTokens.Remove(form["refresh_token"]);
            }

            if (user == null)
            {
                return new Reply(401, Encoding.UTF8.GetBytes("{\"error\":\"invalid_grant\"}"), "application/json", REFUSED_CREDENTIALS);
            }

            string accessToken = Guid.NewGuid().ToString("N");
            refreshToken = Guid.NewGuid().ToString("N");
            _accessTokens[accessToken] = Tuple.Create(user, DateTime.UtcNow + TokenLifetime);
            _refreshTokens[refreshToken] = user;
            return Json(new Dictionary<string, object> { { "access_token", accessToken }, { "refresh_token", refreshToken }, { "token_type", "Bearer" }, { "expires_in", (int)TokenLifetime.TotalSeconds } });
        }

        private Reply CreateEntity(Request request)
        {
            var entity = request.Read<WebEntity>();
            entity.Id = entity.Id ?? Guid.NewGuid();
            _entities[entity.Id.Value] = Tuple.Create(request.GuidOrNull("project"), entity);
            return Json(entity.Id.Value);
        }

        private Reply UpdateEntity(Request request)
        {
            Tuple<Guid?, WebEntity> stored;
            if (!_entities.TryGetValue(request.Guid("id"), out stored))
            {
                return Status(404);
            }

            var entity = request.Read<WebEntity>();
            entity.Id = stored.Item2.Id;
            _entities[entity.Id.Value] = Tuple.Create(stored.Item1, entity);
            return Status(200);
        }

        private Reply DeleteEntities(Request request)
        {
            foreach (var id in request.Read<List<Guid>>())
            {
                Tuple<Guid?, WebEntity> stored;
                if (_entities.TryGetValue(id, out stored) && string.Equals(stored.Item2.type, request.Match.Groups["type"].Value, StringComparison.OrdinalIgnoreCase))
                {
                    _entities.Remove(id);
                }
            }

            return Status(200);
        }

        /// <summary>
        /// The query's entity in its projects, each with the projected properties only, keyed
        /// "Entity.Property" (a uui_ reference property without its prefix).
        /// </summary>
        private Reply QueryEntities(Request request)
        {
            var query = request.Read<EntityQuery>();
            return Json(_entities.Values
                .Where(e => e.Item1.HasValue && query.Projects.Contains(e.Item1.Value) && string.Equals(e.Item2.type, query.Entity, StringComparison.OrdinalIgnoreCase))
                .Select(e =>
                {
                    var result = new WebEntity { Id = e.Item2.Id, type = e.Item2.type };
                    foreach (var projection in query.Projections)
                    {
                        object value;
                        e.Item2.Properties.TryGetValue(projection.Property, out value);
                        result.Properties[projection.Entity + "." + Regex.Replace(projection.Property, "^uui_", string.Empty)] = value;
                    }

                    return result;
                }).ToList());
        }

        private IEnumerable<WebEntity> EntitiesOf(Request request)
        {
            var project = request.Guid("project");
            var type = request.Match.Groups["type"].Value;
            return _entities.Values.Where(e => e.Item1 == project && string.Equals(e.Item2.type, type, StringComparison.OrdinalIgnoreCase)).Select(e => e.Item2);
        }

        /// <summary>
        /// Only Equals and NotEquals filters are understood, on the entity's own property values.
        /// </summary>
        private static bool Matches(FilterGroup group, WebEntity entity)
        {
            if (group == null)
            {
                return true;
            }

            var results = group.Filters.Select(filter =>
            {
                if (filter.Operator != Operator.Equals && filter.Operator != Operator.NotEquals)
                {
                    throw new NotSupportedException("The stand-in does not filter with " + filter.Operator);
                }

                object value;
                entity.Properties.TryGetValue(filter.Property, out value);
                bool equal = Convert.ToString(value, CultureInfo.InvariantCulture) == Convert.ToString(filter.Value, CultureInfo.InvariantCulture);
                return equal == (filter.Operator == Operator.Equals);
            }).Concat(group.FilterGroups.Select(g => Matches(g, entity))).ToList();
            return group.And ? results.All(r => r) : results.Count == 0 || results.Any(r => r);
        }

        /// <summary>
        /// Group memberships as sent, system-level or within projects.
        /// </summary>
        private static IEnumerable<UserGroup> ReadLinks(Request request)
        {
            return request.Match.Groups["projects"].Success ? request.Read<List<UserGroupProject>>() : request.Read<List<UserGroup>>();
        }

        /// <summary>
        /// Changes every membership, or none when one of them is not held.
        /// </summary>
        private Reply ChangeHeld(IEnumerable<UserGroup> links, Action<UserGroup> change)
        {
            var missing = links.Where(l => !_userGroups.ContainsKey(l.Id)).ToList();
            if (missing.Count > 0)
            {
                return Refuse(missing.Select(l => new ValidationResponseEntry { Property = "Id", Value = l.Id, Message = "No user group " + l.Id }).ToArray());
            }

            foreach (var link in links)
            {
                change(link);
            }

            return Status(200);
        }

        private static Reply Refuse(params ValidationResponseEntry[] errors)
        {
            var response = new ValidationResponse();
            response.Errors.AddRange(errors);
            return new Reply(400, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(response)), "application/json");
        }

        private FileTransferResult StorePart(Request request, Func<byte[], string> checksum)
        {
            var document = Find(request);
            int length = int.Parse(request.Match.Groups["length"].Value);
            document.Parts[int.Parse(request.Match.Groups["part"].Value)] = request.Body;
            using (var md5 = MD5.Create())
            {
                return new FileTransferResult { Status = request.Body.Length == length, Checksum = checksum(md5.ComputeHash(request.Body)) };
            }
        }

        /// <summary>
        /// Joins the parts in their numbered order into the document's file; false when a number is missing.
        /// </summary>
        private static bool JoinParts(Document document)
        {
            if (document.Parts.Count == 0 || document.Parts.Keys.Max() != document.Parts.Count)
            {
                return false;
            }

            document.File = document.Parts.Values.SelectMany(part => part).ToArray();
            document.Parts.Clear();
            return true;
        }

        private Document Find(Request request)
        {
            Document document;
            if (!_documents.TryGetValue(request.Guid("id"), out document))
            {
                throw new KeyNotFoundException("No document " + request.Guid("id"));
            }

            return document;
        }

        private ServerTask Queue(Request request)
        {
            var task = new ServerTask { Id = Guid.NewGuid(), Project = request.GuidOrNull("project"), Kind = request.Match.Groups["kind"].Value, Sent = request.Body };
            _tasks[task.Id] = task;
            return task;
        }

        private ServerTask FindTask(Request request)
        {
            ServerTask task;
            if (!_tasks.TryGetValue(request.Guid("id"), out task))
            {
                throw new KeyNotFoundException("No task " + request.Guid("id"));
            }

            return task;
        }

        /// <summary>
        /// Returns the task as it stands, then moves it on one step. A finished export stores the
        /// project's entities as a document, a finished report the request it was asked with.
        /// </summary>
        private ServerTask Advance(ServerTask task)
        {
            var reading = task.Copy();
            switch (task.Status)
            {
                case TaskStatus.Pending:
                    task.Status = TaskStatus.Running;
                    task.Progress = 50;
                    break;
                case TaskStatus.Cancelling:
                    task.Status = TaskStatus.Cancelled;
                    break;
                case TaskStatus.Running:
                    task.Status = TaskStatus.Completed;
                    task.Progress = 100;
                    if (task.Kind.Equals("Export", StringComparison.OrdinalIgnoreCase))
                    {
                        var id = Guid.NewGuid();
                        var content = _entities.Values.Where(e => e.Item1 == task.Project).Select(e => e.Item2).ToList();
                        _documents[id] = new Document { File = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(content)) };
                        task.Document = id;
                    }
                    else if (task.Kind == "LogReports" || task.Kind == "QuickLog")
                    {
                        task.Document = Guid.NewGuid();
                        _documents[task.Document.Value] = new Document { File = task.Sent };
                    }

                    break;
            }

            return reading;
        }

        private async Task ListenAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return;
                }

                var unused = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                var request = new Request { Path = context.Request.Url.AbsolutePath, Body = body.ToArray() };
                lock (_lock)
                {
                    reply = Dispatch(context.Request.HttpMethod, context.Request.Headers["Authorization"], request);
                }
            }
            catch (KeyNotFoundException e)
            {
                reply = new Reply(404, Encoding.UTF8.GetBytes(e.Message), "text/plain");
            }
            catch (Exception e)
            {
                reply = new Reply(400, Encoding.UTF8.GetBytes(e.Message), "text/plain");
            }

            context.Response.StatusCode = reply.Status;
            if (reply.Reason != null)
            {
                context.Response.StatusDescription = reply.Reason;
            }

            context.Response.ContentType = reply.ContentType;
            context.Response.ContentLength64 = reply.Body.Length;
            context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            context.Response.Close();
        }

        private Reply Dispatch(string method, string authorization, Request request)
        {
            foreach (var route in _routes.Where(r => r.Item1 == method))
            {
                request.Match = route.Item2.Match(request.Path);
                if (!request.Match.Success)
                {
                    continue;
                }

                if (route.Item3)
                {
                    Tuple<string, DateTime> token = null;
                    if (authorization == null || !authorization.StartsWith("Bearer ") || !_accessTokens.TryGetValue(authorization.Substring(7), out token) || token.Item2 <= DateTime.UtcNow)
                    {
                        return Status(401);
                    }

                    request.User = token.Item1;
                    request.Token = authorization.Substring(7);
                }

                return route.Item4(request);
            }

            return Status(404);
        }

        private static Reply Json(object value)
        {
            return new Reply(200, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), "application/json");
        }

        private static Reply Status(int status)
        {
            return new Reply(status, new byte[0], "text/plain");
        }

        private sealed class Request
        {
            public string Path;
            public byte[] Body;
            public Match Match;
            public string User;
            public string Token;

            public T Read<T>()
            {
                return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(Body));
            }

            public Guid Guid(string group)
            {
                return new Guid(Match.Groups[group].Value);
            }

            public Guid? GuidOrNull(string group)
            {
                return Match.Groups[group].Success ? Guid(group) : (Guid?)null;
            }
        }

        private sealed class Reply
        {
            public Reply(int status, byte[] body, string contentType, string reason = null)
            {
                Status = status;
                Body = body;
                ContentType = contentType;
                Reason = reason;
            }

            public int Status;
            public byte[] Body;
            public string ContentType;
            public string Reason;
        }

        private sealed class Document
        {
            public DocumentOptions Options;
            public SortedDictionary<int, byte[]> Parts = new SortedDictionary<int, byte[]>();
            public byte[] File;
        }

        private sealed class ServerTask
        {
            public ServerTask Copy()
            {
                return (ServerTask)MemberwiseClone();
            }

            public Guid Id;
            public Guid? Project;
            public string Kind;
            public TaskStatus Status = TaskStatus.Pending;
            public int Progress;
            public List<string> Errors = new List<string>();
            public Guid? Document;
            public byte[] Sent;
        }
    }
}
