// Stand-in for the host accounting program's native API library (the real one cannot be had).
// It answers the requests of the MonS3API client library (002_MonS3API) from plain TSV files kept
// under the folder given by MainSetDataPath:
//   agendas.tsv, years.tsv, users.tsv, rights.tsv   catalogue (agendas, years, users + passwords, rights)
//   _program/<table>.tsv, <agenda ext>/<table>.tsv  tables of the Program object and of each agenda
// A TSV file starts with a header of `name:type[:width]` (int int64 ext str bool date time datetime
// data); empty field = empty value; \t \n \r \\ escaped; dates ISO, decimals as text, bools 1/0, data hex.
//
// Exports: DAWinLib32(request pointer) -> reply pointer, DAWinLib641(reply pointer) frees a reply.
// Wire (little-endian, every item tagged as u16 type + payload):
//   request = u32 totalLen, main GUID (Data|Empty), object GUID (Data|Empty), Str function, items...
//   reply   = u32 totalLen, Int status (0 = OK, else a MonS3APIExceptionType code), Str message, results
#include <algorithm>
#include <cctype>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <ctime>
#include <dirent.h>
#include <fstream>
#include <map>
#include <mutex>
#include <sstream>
#include <string>
#include <sys/stat.h>
#include <vector>

namespace {

typedef __int128 i128;

enum VT : uint16_t { T_EMPTY, T_INT, T_INT64, T_EXT, T_STR, T_BOOL, T_DATE, T_TIME, T_DATETIME, T_DATA,
    T_BYTE, T_WORD, T_CARD, T_ARRAY };
enum Err { FileNotFound = 1, ColNotFound = 4, AlreadyConnected = 5, FunctionNotFound = 7, ObjectNotFound = 8,
    BadRequest = 9, AgendaNotFound = 10, TableNotFound = 11, TypeMismatch = 12 };
enum WhereType { W_WHERE, W_AND, W_OR, W_OPEN, W_CLOSE };
enum Op { O_EQ, O_NE, O_LT, O_LE, O_GT, O_GE, O_LIKE };

struct Fail { int code; std::string msg; };

// One value: i holds integers, bools and ticks; m/sc a decimal (mantissa, scale); s strings and data.
struct Val { uint16_t t = T_EMPTY; int64_t i = 0; i128 m = 0; int sc = 0; std::string s; };

const int64_t TPS = 10000000LL, EPOCH = 62135596800LL;   // DateTime ticks a second; seconds from 0001-01-01 to 1970
const char* TYPE_NAMES[] = { "", "int", "int64", "ext", "str", "bool", "date", "time", "datetime", "data" };

std::string lower(std::string s) { for (auto& c : s) c = (char)tolower((unsigned char)c); return s; }

// "YYYY-MM-DD", "YYYY-MM-DD[T ]HH:MM:SS[.fffffff]" or "HH:MM:SS[.fffffff]" (on 2000-01-01) -> ticks.
bool parseWhen(const std::string& s, int64_t& ticks)
{
    int y = 2000, mo = 1, d = 1, h = 0, mi = 0, se = 0, n = 0, a, b, c;
    int64_t frac = 0;
    const char* p = s.c_str();
    if (sscanf(p, "%d-%d-%d%n", &a, &b, &c, &n) == 3) {
        y = a; mo = b; d = c; p += n;
        if (*p == 'T' || *p == ' ') p++;
        else if (*p) return false;
    }
    if (*p) {
        n = 0;
        if (sscanf(p, "%d:%d:%d%n", &h, &mi, &se, &n) != 3) return false;
        p += n;
        if (*p == '.') {
            int digits = 0;
            for (p++; isdigit((unsigned char)*p); p++)
                if (digits < 7) { frac = frac * 10 + (*p - '0'); digits++; }
            while (digits++ < 7) frac *= 10;
        }
        if (*p) return false;
    }
    if (y < 1 || y > 9999 || mo < 1 || mo > 12 || d < 1 || d > 31 || h < 0 || h > 23 || mi < 0 || mi > 59 || se < 0 || se > 59)
        return false;
    struct tm tm = {};
    tm.tm_year = y - 1900; tm.tm_mon = mo - 1; tm.tm_mday = d; tm.tm_hour = h; tm.tm_min = mi; tm.tm_sec = se;
    ticks = ((int64_t)timegm(&tm) + EPOCH) * TPS + frac;
    return true;
}

std::string formatWhen(int64_t ticks, uint16_t t)
{
    time_t sec = ticks / TPS - EPOCH;
    struct tm tm;
    gmtime_r(&sec, &tm);
    char buf[48];
    int len = 0;
    if (t != T_TIME) len += snprintf(buf, sizeof buf, "%04d-%02d-%02d", tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday);
    if (t == T_DATE) return buf;
    len += snprintf(buf + len, sizeof buf - len, "%s%02d:%02d:%02d", t == T_DATETIME ? "T" : "", tm.tm_hour, tm.tm_min, tm.tm_sec);
    if (ticks % TPS) snprintf(buf + len, sizeof buf - len, ".%07lld", (long long)(ticks % TPS));
    return buf;
}

// Decimal text "-12.50" -> mantissa and scale; false if it is not a number or does not fit 96 bits.
bool parseDec(const std::string& s, i128& m, int& sc)
{
    size_t i = 0;
    bool neg = false, digits = false, point = false;
    if (i < s.size() && (s[i] == '-' || s[i] == '+')) neg = s[i++] == '-';
    m = 0; sc = 0;
    for (; i < s.size(); i++) {
        if (s[i] == '.' && !point) { point = true; continue; }
        if (!isdigit((unsigned char)s[i])) return false;
        m = m * 10 + (s[i] - '0');
        digits = true;
        if (point) sc++;
        if (m >= (i128)1 << 96 || sc > 28) return false;
    }
    if (neg) m = -m;
    return digits;
}

std::string formatDec(i128 m, int sc)
{
    bool neg = m < 0;
    if (neg) m = -m;
    std::string s;
    do { s.insert(s.begin(), (char)('0' + (int)(m % 10))); m /= 10; } while (m);
    while ((int)s.size() <= sc) s.insert(s.begin(), '0');
    if (sc) s.insert(s.size() - sc, ".");
    return neg ? "-" + s : s;
}

std::string toText(const Val& v)
{
    static const char* hex = "0123456789abcdef";
    std::string r;
    switch (v.t) {
    case T_EMPTY: return "";
    case T_BOOL: return v.i ? "1" : "0";
    case T_EXT: return formatDec(v.m, v.sc);
    case T_STR: return v.s;
    case T_DATE: case T_TIME: case T_DATETIME: return formatWhen(v.i, v.t);
    case T_DATA:
        for (unsigned char c : v.s) { r += hex[c >> 4]; r += hex[c & 15]; }
        return r;
    default: return std::to_string(v.i);
    }
}

// Text -> value of type t; an empty text is an empty value (the empty string for str).
Val fromText(uint16_t t, const std::string& s)
{
    Val v;
    v.t = t;
    i128 m;
    int sc;
    bool ok = true;
    if (s.empty() && t != T_STR) return Val();
    switch (t) {
    case T_INT: case T_INT64:
        ok = parseDec(s, m, sc);
        for (; ok && sc > 0; sc--) { ok = m % 10 == 0; m /= 10; }
        ok = ok && m >= (t == T_INT ? INT32_MIN : INT64_MIN) && m <= (t == T_INT ? INT32_MAX : INT64_MAX);
        v.i = (int64_t)m;
        break;
    case T_EXT: ok = parseDec(s, v.m, v.sc); break;
    case T_BOOL: ok = s == "1" || s == "0"; v.i = s == "1"; break;
    case T_DATE: case T_TIME: case T_DATETIME: ok = parseWhen(s, v.i); break;
    case T_DATA:
        ok = s.size() % 2 == 0 && s.find_first_not_of("0123456789abcdefABCDEF") == std::string::npos;
        for (size_t i = 0; ok && i < s.size(); i += 2) v.s += (char)strtol(s.substr(i, 2).c_str(), nullptr, 16);
        break;
    case T_STR: v.s = s; break;
    default: ok = false;
    }
    if (!ok) throw Fail{ TypeMismatch, "value '" + s + "' is not of type " + (t < 10 ? TYPE_NAMES[t] : "?") };
    return v;
}

int kindOf(uint16_t t)
{
    switch (t) {
    case T_EMPTY: return 0;
    case T_STR: return 2;
    case T_DATE: case T_TIME: case T_DATETIME: return 3;
    case T_DATA: return 4;
    default: return 1;
    }
}

// A value turned into column type t: same kind as is, otherwise through its text form.
Val coerce(const Val& v, uint16_t t)
{
    if (v.t == T_EMPTY && t == T_STR) return fromText(T_STR, "");
    if (v.t == t || v.t == T_EMPTY) return v;
    if (kindOf(v.t) == 3 && kindOf(t) == 3) { Val r = v; r.t = t; return r; }
    return fromText(t, toText(v));
}

int cmpDec(const Val& a, const Val& b)
{
    i128 x = a.t == T_EXT ? a.m : a.i, y = b.t == T_EXT ? b.m : b.i;
    int sx = a.t == T_EXT ? a.sc : 0, sy = b.t == T_EXT ? b.sc : 0;
    const i128 big = (i128)1 << 100;
    for (; sx < sy; sx++) { if (x > big || x < -big) return x > 0 ? 1 : -1; x *= 10; }
    for (; sy < sx; sy++) { if (y > big || y < -big) return y > 0 ? -1 : 1; y *= 10; }
    return x < y ? -1 : x > y;
}

// Total order: empty first; numbers exactly, strings case-insensitively, times by ticks, data bytewise.
int cmp(const Val& a, const Val& b)
{
    int ka = kindOf(a.t), kb = kindOf(b.t);
    if (ka != kb) return ka < kb ? -1 : 1;
    switch (ka) {
    case 1: return cmpDec(a, b);
    case 2: { int c = strcasecmp(a.s.c_str(), b.s.c_str()); return (c > 0) - (c < 0); }
    case 3: return a.i < b.i ? -1 : a.i > b.i;
    case 4: return a.s < b.s ? -1 : a.s > b.s;
    default: return 0;
    }
}

// SQL LIKE: % any run, _ one character; ASCII case-insensitive.
bool like(const char* s, const char* p)
{
    for (; *p; p++) {
        if (*p == '%') {
            for (;; s++) { if (like(s, p + 1)) return true; if (!*s) return false; }
        }
        if (!*s) return false;
        if (*p == '_') { s++; while ((*s & 0xC0) == 0x80) s++; continue; }
        if (tolower((unsigned char)*p) != tolower((unsigned char)*s)) return false;
        s++;
    }
    return !*s;
}

// ---------- wire ----------
struct Rd {
    const uint8_t* p; size_t n, pos;
    const uint8_t* take(size_t k)
    {
        if (n - pos < k) throw Fail{ BadRequest, "request too short" };
        pos += k;
        return p + pos - k;
    }
    template <class T> T raw() { T v; memcpy(&v, take(sizeof v), sizeof v); return v; }
    Val val()
    {
        Val v;
        v.t = raw<uint16_t>();
        switch (v.t) {
        case T_EMPTY: break;
        case T_BYTE: case T_BOOL: v.i = raw<uint8_t>(); break;
        case T_WORD: v.i = raw<uint16_t>(); break;
        case T_INT: v.i = raw<int32_t>(); break;
        case T_CARD: case T_ARRAY: v.i = raw<uint32_t>(); break;
        case T_INT64: case T_DATE: case T_TIME: case T_DATETIME: v.i = raw<int64_t>(); break;
        case T_EXT: {
            uint32_t lo = raw<uint32_t>(), mid = raw<uint32_t>(), hi = raw<uint32_t>(), fl = raw<uint32_t>();
            v.m = ((i128)hi << 64) | ((i128)mid << 32) | lo;
            v.sc = (fl >> 16) & 0xFF;
            if (fl >> 31) v.m = -v.m;
            break;
        }
        case T_STR: case T_DATA: { uint32_t k = raw<uint32_t>(); v.s.assign((const char*)take(k), k); break; }
        default: throw Fail{ BadRequest, "unknown value type " + std::to_string(v.t) };
        }
        return v;
    }
    Val want(uint16_t t)
    {
        Val v = val();
        if (v.t != t) throw Fail{ BadRequest, "expected type " + std::to_string(t) + ", got " + std::to_string(v.t) };
        return v;
    }
    std::string str() { return want(T_STR).s; }
    uint32_t arr() { return (uint32_t)want(T_ARRAY).i; }
    uint8_t byte() { return (uint8_t)want(T_BYTE).i; }
    int32_t int32() { return (int32_t)want(T_INT).i; }
};

struct Wr {
    std::string b;
    template <class T> void raw(T v) { b.append((const char*)&v, sizeof v); }
    void val(const Val& v)
    {
        raw(v.t);
        switch (v.t) {
        case T_EMPTY: break;
        case T_BYTE: case T_BOOL: raw((uint8_t)v.i); break;
        case T_WORD: raw((uint16_t)v.i); break;
        case T_INT: raw((int32_t)v.i); break;
        case T_CARD: case T_ARRAY: raw((uint32_t)v.i); break;
        case T_EXT: {
            i128 m = v.m < 0 ? -v.m : v.m;
            raw((uint32_t)m); raw((uint32_t)(m >> 32)); raw((uint32_t)(m >> 64));
            raw((uint32_t)(((uint32_t)v.sc << 16) | (v.m < 0 ? 0x80000000u : 0)));
            break;
        }
        case T_STR: case T_DATA: raw((uint32_t)v.s.size()); b += v.s; break;
        default: raw(v.i);
        }
    }
    void num(uint16_t t, int64_t i) { Val v; v.t = t; v.i = i; val(v); }
    void str(const std::string& s) { Val v; v.t = T_STR; v.s = s; val(v); }
    void data(const std::string& s) { Val v; v.t = T_DATA; v.s = s; val(v); }
};

// ---------- tables ----------
struct Col { std::string name; uint16_t t; uint32_t w; };
struct Table { std::vector<Col> cols; std::vector<std::vector<Val>> rows; bool dirty = false; };

std::string unescape(const std::string& f)
{
    std::string r;
    for (size_t i = 0; i < f.size(); i++) {
        if (f[i] != '\\' || i + 1 == f.size()) { r += f[i]; continue; }
        char c = f[++i];
        r += c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
    }
    return r;
}

std::string escape(const std::string& f)
{
    std::string r;
    for (char c : f)
        r += c == '\t' ? "\\t" : c == '\n' ? "\\n" : c == '\r' ? "\\r" : c == '\\' ? "\\\\" : std::string(1, c);
    return r;
}

std::vector<std::string> split(const std::string& line, char sep)
{
    std::vector<std::string> r(1);
    for (char c : line) if (c == sep) r.emplace_back(); else r.back() += c;
    return r;
}

bool isDir(const std::string& p) { struct stat st; return stat(p.c_str(), &st) == 0 && S_ISDIR(st.st_mode); }

// Reads a table file; a missing file answers `missing` (0 = an empty table without columns).
Table loadTable(const std::string& path, int missing)
{
    std::ifstream in(path, std::ios::binary);
    Table t;
    if (!in) {
        if (missing) throw Fail{ missing, "table not found: " + path };
        return t;
    }
    std::string line;
    bool header = true;
    while (std::getline(in, line)) {
        if (!line.empty() && line.back() == '\r') line.pop_back();
        std::vector<std::string> f = split(line, '\t');
        if (header) {
            for (auto& h : f) {
                std::vector<std::string> p = split(h, ':');
                auto it = std::find(TYPE_NAMES + 1, TYPE_NAMES + 10, lower(p.size() > 1 ? p[1] : ""));
                if (it == TYPE_NAMES + 10) throw Fail{ BadRequest, "bad column header '" + h + "' in " + path };
                t.cols.push_back({ lower(p[0]), (uint16_t)(it - TYPE_NAMES), p.size() > 2 ? (uint32_t)atoi(p[2].c_str()) : 0 });
            }
            header = false;
            continue;
        }
        std::vector<Val> row;
        for (size_t i = 0; i < t.cols.size(); i++) row.push_back(fromText(t.cols[i].t, i < f.size() ? unescape(f[i]) : ""));
        t.rows.push_back(row);
    }
    return t;
}

void saveTable(const std::string& path, const Table& t)
{
    std::ostringstream o;
    for (size_t i = 0; i < t.cols.size(); i++) {
        o << (i ? "\t" : "") << t.cols[i].name << ':' << TYPE_NAMES[t.cols[i].t];
        if (t.cols[i].w) o << ':' << t.cols[i].w;
    }
    o << '\n';
    for (auto& row : t.rows) {
        for (size_t i = 0; i < row.size(); i++) o << (i ? "\t" : "") << escape(toText(row[i]));
        o << '\n';
    }
    std::string tmp = path + ".tmp";
    std::ofstream(tmp, std::ios::binary) << o.str();
    if (rename(tmp.c_str(), path.c_str()) != 0) throw Fail{ FileNotFound, "cannot write " + path };
}

int colIndex(const Table& t, const std::string& name)
{
    std::string n = lower(name);
    for (size_t i = 0; i < t.cols.size(); i++) if (t.cols[i].name == n) return (int)i;
    throw Fail{ ColNotFound, "column not found: " + name };
}

std::string field(const Table& t, size_t row, const char* col)
{
    for (size_t i = 0; i < t.cols.size(); i++) if (t.cols[i].name == col) return toText(t.rows[row][i]);
    return "";
}

// Where list, read from the request and evaluated per row: AND binds tighter than OR, brackets group.
struct Where {
    struct Tok { int type, col = 0, op = 0; std::vector<Val> vals; };
    std::vector<Tok> toks;
    size_t p = 0;
    const std::vector<Val>* row = nullptr;

    Where(Rd& r, const Table& t)
    {
        for (uint32_t n = r.arr(); n > 0; n--) {
            Tok k{ r.byte() };
            if (k.type == W_WHERE) {
                k.col = colIndex(t, r.str());
                k.op = r.byte();
                for (uint32_t c = r.arr(); c > 0; c--) {
                    Val v = r.val();
                    k.vals.push_back(k.op == O_LIKE ? v : coerce(v, t.cols[k.col].t));
                }
                if (k.op > O_LIKE || k.vals.empty()) throw Fail{ BadRequest, "bad where condition" };
            }
            toks.push_back(k);
        }
    }
    [[noreturn]] void bad() { throw Fail{ BadRequest, "malformed where list" }; }
    bool test(const Tok& k)
    {
        const Val& v = (*row)[k.col];
        int c = cmp(v, k.vals[0]);
        switch (k.op) {
        case O_EQ: return c == 0;
        case O_NE: return c != 0;
        case O_LT: return c < 0;
        case O_LE: return c <= 0;
        case O_GT: return c > 0;
        case O_GE: return c >= 0;
        default: return like(toText(v).c_str(), toText(k.vals[0]).c_str());
        }
    }
    bool factor()
    {
        if (p >= toks.size()) bad();
        const Tok& k = toks[p++];
        if (k.type == W_WHERE) return test(k);
        if (k.type != W_OPEN) bad();
        bool v = expr();
        if (p >= toks.size() || toks[p++].type != W_CLOSE) bad();
        return v;
    }
    bool term()
    {
        bool v = factor();
        while (p < toks.size() && toks[p].type == W_AND) { p++; bool x = factor(); v = v && x; }
        return v;
    }
    bool expr()
    {
        bool v = term();
        while (p < toks.size() && toks[p].type == W_OR) { p++; bool x = term(); v = v || x; }
        return v;
    }
    bool match(const std::vector<Val>* r)
    {
        if (toks.empty()) return true;
        row = r; p = 0;
        bool v = expr();
        if (p != toks.size()) bad();
        return v;
    }
};

// ---------- objects ----------
struct User { std::string name, email, group, groupId; int id = 0; };
struct Main { std::string dll, data; bool logged = false; User user; };
struct Obj {
    bool program; std::string main, ext;
    bool connected = false, inTx = false;
    int lockTimeout = 0;
    std::map<std::string, Table> cache;   // tables read in this call, or in the open transaction
};

std::mutex mtx;
std::map<std::string, Main> mains;
std::map<std::string, Obj> objs;

// Object ids: 16 bytes holding a counter.
std::string newGuid()
{
    static uint64_t next = 0;
    std::string g(16, '\0');
    ++next;
    memcpy(&g[0], &next, 8);
    return g;
}

std::string root(const Main& m)
{
    if (m.data.empty() || !isDir(m.data)) throw Fail{ FileNotFound, "data folder not found: " + m.data };
    return m.data + "/";
}

Table catalogue(const Main& m, const char* name) { return loadTable(root(m) + name + ".tsv", 0); }

// Row of agendas.tsv for ext.
int findAgenda(const Table& a, const std::string& ext)
{
    for (size_t i = 0; i < a.rows.size(); i++) if (lower(field(a, i, "ext")) == lower(ext)) return (int)i;
    throw Fail{ AgendaNotFound, "agenda not found: " + ext };
}

void writeAgenda(Wr& w, const Table& a, int i)
{
    w.str(field(a, i, "visiblename"));
    w.str(field(a, i, "name"));
    w.str(field(a, i, "ic"));
    w.num(T_BYTE, atoi(field(a, i, "right").c_str()));
    w.str(lower(field(a, i, "ext")));
    w.num(T_BOOL, field(a, i, "isdemo") == "1");
    w.str(field(a, i, "poznamka"));
}

int rightOf(const Obj& o, const Main& m)
{
    if (o.program) return 2;
    Table a = catalogue(m, "agendas");
    return atoi(field(a, findAgenda(a, o.ext), "right").c_str());
}

std::string storeDir(const Obj& o, const Main& m)
{
    if (!o.program && o.ext.empty()) throw Fail{ AgendaNotFound, "no agenda set" };
    return root(m) + (o.program ? "_program" : o.ext);
}

Table& table(Obj& o, const Main& m, const std::string& name)
{
    std::string n = lower(name);
    auto it = o.cache.find(n);
    if (it != o.cache.end()) return it->second;
    return o.cache[n] = loadTable(storeDir(o, m) + "/" + n + ".tsv", TableNotFound);
}

// Values list of AddRow / UpdateRows: (column index, value in the column's type).
std::vector<std::pair<int, Val>> readValues(Rd& r, const Table& t)
{
    std::vector<std::pair<int, Val>> vals;
    for (uint32_t n = r.arr(); n > 0; n--) {
        int c = colIndex(t, r.str());
        vals.push_back({ c, coerce(r.val(), t.cols[c].t) });
    }
    return vals;
}

void getRows(Rd& r, Wr& w, Table& t)
{
    std::vector<int> cols;
    for (uint32_t n = r.arr(); n > 0; n--) {
        std::string c = r.str();
        if (c == "*") for (size_t i = 0; i < t.cols.size(); i++) cols.push_back((int)i);
        else cols.push_back(colIndex(t, c));
    }
    Where wh(r, t);
    std::vector<std::pair<int, bool>> keys;
    for (uint32_t n = r.arr(); n > 0; n--) {
        int c = colIndex(t, r.str());
        keys.push_back({ c, r.byte() == 1 });
    }
    int64_t from = std::max(0, r.int32()), limit = r.int32();
    std::vector<size_t> sel;
    for (size_t i = 0; i < t.rows.size(); i++) if (wh.match(&t.rows[i])) sel.push_back(i);
    std::stable_sort(sel.begin(), sel.end(), [&](size_t a, size_t b) {
        for (auto& k : keys) {
            int c = cmp(t.rows[a][k.first], t.rows[b][k.first]);
            if (c) return k.second ? c > 0 : c < 0;
        }
        return false;
    });
    size_t start = std::min<size_t>(from, sel.size());
    size_t count = limit < 0 ? sel.size() - start : std::min<size_t>(limit, sel.size() - start);
    w.num(T_ARRAY, count);
    if (!count) return;
    w.num(T_ARRAY, cols.size());
    for (int c : cols) w.str(t.cols[c].name);
    for (size_t i = start; i < start + count; i++)
        for (int c : cols) w.val(t.rows[sel[i]][c]);
}

void database(const std::string& f, Rd& r, Wr& w, Obj& o, Main& m)
{
    if (f == "ConnectData") {
        if (o.connected) throw Fail{ AlreadyConnected, "already connected" };
        o.connected = true;
        return;
    }
    if (f == "DisconnectData") { o.connected = o.inTx = false; o.cache.clear(); return; }
    if (f == "GetSettingsLockTimeout") { w.num(T_INT, o.lockTimeout); return; }
    if (f == "SetSettingsLockTimeout") { o.lockTimeout = r.int32(); return; }
    static const char* tableCalls[] = { "GetTableList", "GetTableColumns", "TransactionStart", "TransactionCommit",
        "TransactionRollback", "GetRowsExists", "GetRowsCount", "GetRows", "AddRow", "UpdateRows", "DeleteRows", "DeleteAll" };
    if (std::find(std::begin(tableCalls), std::end(tableCalls), f) == std::end(tableCalls))
        throw Fail{ FunctionNotFound, "function not found: Database" + f };
    if (!o.inTx) o.cache.clear();
    if (f == "TransactionStart") { o.inTx = true; return; }
    if (f == "TransactionCommit" || f == "TransactionRollback") {
        if (f == "TransactionCommit")
            for (auto& e : o.cache) if (e.second.dirty) saveTable(storeDir(o, m) + "/" + e.first + ".tsv", e.second);
        o.inTx = false;
        o.cache.clear();
        return;
    }
    if (f == "GetTableList") {
        std::vector<std::string> names;
        if (DIR* d = opendir(storeDir(o, m).c_str())) {
            while (dirent* e = readdir(d)) {
                std::string n = e->d_name;
                if (n.size() > 4 && n.compare(n.size() - 4, 4, ".tsv") == 0) names.push_back(lower(n.substr(0, n.size() - 4)));
            }
            closedir(d);
        }
        std::sort(names.begin(), names.end());
        int right = rightOf(o, m);
        w.num(T_ARRAY, names.size());
        for (auto& n : names) { w.str(n); w.num(T_BYTE, right); w.num(T_BYTE, right); w.num(T_BYTE, right < 2 ? 1 : 0); }
        return;
    }
    std::string name = r.str();
    Table& t = table(o, m, name);
    if (f == "GetTableColumns") {
        w.num(T_ARRAY, t.cols.size());
        for (auto& c : t.cols) { w.str(c.name); w.num(T_BYTE, c.t); w.num(T_CARD, c.w); }
        return;
    }
    if (f == "GetRows") return getRows(r, w, t);
    if (f == "GetRowsExists" || f == "GetRowsCount") {
        Where wh(r, t);
        uint32_t n = 0;
        for (auto& row : t.rows) n += wh.match(&row);
        if (f == "GetRowsCount") w.num(T_CARD, n); else w.num(T_BOOL, n > 0);
        return;
    }
    int result = 0;
    if (f == "AddRow") {
        std::vector<Val> row(t.cols.size());
        for (size_t i = 0; i < row.size(); i++) row[i] = coerce(Val(), t.cols[i].t);
        for (auto& v : readValues(r, t)) row[v.first] = v.second;
        int id = -1;
        for (size_t i = 0; i < t.cols.size(); i++) if (t.cols[i].name == "id" && t.cols[i].t == T_INT) id = (int)i;
        if (id >= 0 && row[id].t == T_EMPTY) {
            int64_t max = 0;
            for (auto& x : t.rows) if (x[id].t == T_INT) max = std::max(max, x[id].i);
            row[id].t = T_INT; row[id].i = max + 1;
        }
        t.rows.push_back(row);
        result = id >= 0 ? (int)row[id].i : (int)t.rows.size();
    } else if (f == "UpdateRows") {
        auto vals = readValues(r, t);
        Where wh(r, t);
        for (auto& row : t.rows)
            if (wh.match(&row)) { result++; for (auto& v : vals) row[v.first] = v.second; }
    } else if (f == "DeleteRows") {
        Where wh(r, t);
        auto keep = std::stable_partition(t.rows.begin(), t.rows.end(), [&](const std::vector<Val>& row) { return !wh.match(&row); });
        result = (int)(t.rows.end() - keep);
        t.rows.erase(keep, t.rows.end());
    } else {
        result = (int)t.rows.size();
        t.rows.clear();
    }
    t.dirty = true;
    if (!o.inTx) saveTable(storeDir(o, m) + "/" + lower(name) + ".tsv", t);
    w.num(T_INT, result);
}

void program(const std::string& f, Rd& r, Wr& w, Main& m)
{
    if (f == "GetLoginInformation") { w.num(T_BYTE, m.logged); return; }
    if (f == "LoginDialog") { r.val(); w.str(m.logged ? m.user.name : ""); return; }
    if (f == "TranslatePassword") { w.str(r.str()); return; }   // passwords are kept as they are typed
    if (f == "Login") {
        std::string pw = r.str();
        Table u = catalogue(m, "users");
        m.logged = false;
        m.user = User();
        for (size_t i = 0; i < u.rows.size() && !m.logged; i++) {
            if (field(u, i, "password") != pw) continue;
            m.logged = true;
            m.user = { field(u, i, "name"), field(u, i, "email"), field(u, i, "group"), field(u, i, "groupid"), atoi(field(u, i, "id").c_str()) };
        }
        w.num(T_BOOL, m.logged);
        return;
    }
    if (f == "Logout") { m.logged = false; m.user = User(); return; }
    if (f == "GetListAgend") {
        Table a = catalogue(m, "agendas");
        w.num(T_ARRAY, a.rows.size());
        for (size_t i = 0; i < a.rows.size(); i++) writeAgenda(w, a, (int)i);
        return;
    }
    if (f == "GetAgendaInfo") {
        Table a = catalogue(m, "agendas");
        writeAgenda(w, a, findAgenda(a, r.str()));
        return;
    }
    if (f == "GetUserInformation") {
        w.str(m.user.name); w.num(T_INT, m.user.id); w.str(m.user.email); w.str(m.user.group); w.str(m.user.groupId);
        return;
    }
    if (f != "GetUserRights") throw Fail{ FunctionNotFound, "function not found: Program" + f };
    Table rt = catalogue(m, "rights");
    std::vector<size_t> mine;
    for (size_t i = 0; i < rt.rows.size(); i++) if (strcasecmp(field(rt, i, "user").c_str(), m.user.name.c_str()) == 0) mine.push_back(i);
    w.num(T_ARRAY, mine.size());
    for (size_t i : mine) { w.str(field(rt, i, "right")); w.str(field(rt, i, "group")); }
}

void setAgenda(Rd& r, Obj& o, Main& m)
{
    std::string ext = r.str();
    findAgenda(catalogue(m, "agendas"), ext);
    o.ext = lower(ext);
    o.inTx = false;
    o.cache.clear();
}

void call(Rd& r, Wr& w)
{
    Val mg = r.val(), og = r.val();
    std::string f = r.str();
    if (f == "MainCreateInstance") {
        r.val();   // interface version
        r.val();   // application name
        Main m;
        m.dll = r.str();
        std::string g = newGuid();
        mains[g] = m;
        w.data(g);
        return;
    }
    auto mi = mains.find(mg.s);
    if (mi == mains.end()) throw Fail{ ObjectNotFound, "main instance not found" };
    Main& m = mi->second;
    if (f == "MainGetProgramInstance" || f == "MainGetAgendaInstance" || f == "MainGetDokumentyInstance") {
        std::string g = newGuid();
        objs[g] = Obj{ f == "MainGetProgramInstance", mg.s };
        w.data(g);
    } else if (f == "MainDeleteInstance") {
        for (auto it = objs.begin(); it != objs.end();) it = it->second.main == mg.s ? objs.erase(it) : std::next(it);
        mains.erase(mi);
    } else if (f == "MainFindData") {
        size_t cut = m.dll.find_last_of("/\\");
        w.str(!m.data.empty() ? m.data : (cut == std::string::npos ? std::string(".") : m.dll.substr(0, cut)) + "/data");
    } else if (f == "MainSetDataPath") {
        m.data = r.str();
    } else if (f.compare(0, 4, "Main") == 0) {
        throw Fail{ FunctionNotFound, "function not found: " + f };
    } else {
        auto oi = objs.find(og.s);
        if (oi == objs.end()) throw Fail{ ObjectNotFound, "object not found" };
        Obj& o = oi->second;
        if (f == "DatabaseDestructor") objs.erase(oi);
        else if (f.compare(0, 8, "Database") == 0) database(f.substr(8), r, w, o, m);
        else if (f.compare(0, 7, "Program") == 0) program(f.substr(7), r, w, m);
        else if (f == "\x04\x01?" || f == "DataDokumentySetAgenda") setAgenda(r, o, m);
        else if (f == "\x03\x01?") {
            Table a = catalogue(m, "agendas");
            writeAgenda(w, a, findAgenda(a, o.ext));
        } else if (f == "\x01\x01?") {
            Table y = catalogue(m, "years");
            std::vector<size_t> mine;
            for (size_t i = 0; i < y.rows.size(); i++) if (lower(field(y, i, "agenda")) == o.ext) mine.push_back(i);
            w.num(T_ARRAY, mine.size());
            for (size_t i : mine) {
                w.num(T_WORD, atoi(field(y, i, "year").c_str()));
                w.num(T_DATE, fromText(T_DATE, field(y, i, "datefrom")).i);
                w.num(T_DATE, fromText(T_DATE, field(y, i, "dateto")).i);
                w.num(T_BYTE, atoi(field(y, i, "right").c_str()));
                w.str(lower(field(y, i, "ext")));
            }
        } else throw Fail{ FunctionNotFound, "function not found: " + f };
    }
}

} // namespace

extern "C" uintptr_t DAWinLib32(uintptr_t request)
{
    std::lock_guard<std::mutex> lock(mtx);
    Wr body;
    int status = 0;
    std::string msg;
    try {
        const uint8_t* p = (const uint8_t*)request;
        uint32_t len;
        memcpy(&len, p, 4);
        if (len < 4) throw Fail{ BadRequest, "bad request length" };
        Rd r{ p, len, 4 };
        call(r, body);
    } catch (const Fail& e) {
        status = e.code;
        msg = e.msg;
    } catch (const std::exception& e) {
        status = BadRequest;
        msg = e.what();
    }
    Wr out;
    out.raw<uint32_t>(0);
    out.num(T_INT, status);
    out.str(msg);
    if (!status) out.b += body.b;
    uint32_t total = (uint32_t)out.b.size();
    memcpy(&out.b[0], &total, 4);
    void* reply = malloc(total);
    if (reply) memcpy(reply, out.b.data(), total);
    return (uintptr_t)reply;
}

extern "C" void DAWinLib641(uintptr_t reply)
{
    free((void*)reply);
}
